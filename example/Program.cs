// Does the engine's and the scene's part: builds the scene's objects, calls Awake and Start,
// plays each argument as a click on its button and runs Update frames while the arrow flies.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

var scene = new Scene();
foreach (string command in args)
    Console.WriteLine(command + ": " + (scene.Click(command) ? scene.ToString() : "no button takes that command"));

public class Scene
{
    public GameObject startPanel = new GameObject(), finishPanel = new GameObject();
    public UIManager ui;
    public UpgradeManager upgrades;
    public Controller controller = new Controller();
    MonoBehaviour[] behaviours;

    public Scene()
    {
        finishPanel.SetActive(false);
        var cashText = new Text();
        ui = new UIManager { startPanel = startPanel, finishPanel = finishPanel, distanceText = new Text(), goldText = new Text(), cashText = cashText };
        upgrades = new UpgradeManager { forceUpgradeButton = new Button(), forceLevelText = new Text(), forceCashText = new Text(), cashText = cashText };
        behaviours = new MonoBehaviour[] { ui, upgrades, new ArrowManager(), controller };
        foreach (var behaviour in behaviours) behaviour.SendMessage("Awake");
        foreach (var behaviour in behaviours) behaviour.SendMessage("Start");
    }

    public void Frame()
    {
        foreach (var behaviour in behaviours) behaviour.SendMessage("Update");
    }

    // A button takes a click only while its panel shows, and the upgrade button only while it is on.
    public bool Click(string command)
    {
        if (command == "shoot" && startPanel.activeSelf)
        {
            controller.OnShoot();
            while (!finishPanel.activeSelf) Frame();
        }
        else if (command == "restart" && finishPanel.activeSelf) ui.ReStart();
        else if (command == "upgrade" && startPanel.activeSelf && upgrades.forceUpgradeButton.interactable) upgrades.OnUpgradeForce();
        else return false;
        return true;
    }

    public override string ToString() =>
        $"distance {ui.distanceText.text}, gold {ui.goldText.text}, cash {ui.cashText.text}, level {upgrades.forceLevelText.text}, " +
        $"price {upgrades.forceCashText.text}, upgrade button {(upgrades.forceUpgradeButton.interactable ? "on" : "off")}, " +
        $"force {PlayerPrefs.GetFloat("Force").ToString(CultureInfo.InvariantCulture)}";
}
