/*
 * Drives the start and finish panels and the score texts from game events: firing an arrow hides
 * the start panel, distance changes update the distance text, and a finished session shows its
 * score on the finish panel. ReStart adds that score to the saved cash, refreshes the upgrade
 * button and raises RestartGameEvent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject startPanel = null;
    public GameObject finishPanel = null;
    public static Action  RestartGameEvent;
    public Text distanceText = null;
    public Text goldText = null;
    public Text cashText = null;
    int lastSessionCash;

    private void Start()
    {
        ArrowManager.SessionFinishEvent += OnSessionFinish;
        ArrowManager.MoveDistanceChangedEvent += OnDistanceChanged;
        Controller.ArrowFiredEvent += OnArrowFired;
    }
    void OnArrowFired(float obj)
    {
        startPanel.SetActive(false);
    }

    void OnDistanceChanged(int currentDistance)
    {
        distanceText.text = currentDistance.ToString();
    }

    void OnSessionFinish(int score)
    {
        lastSessionCash = score;
        goldText.text = score.ToString();
        startPanel.SetActive(false);
        finishPanel.SetActive(true);
    }

    public void ReStart()
    {
        distanceText.text = "0";
        startPanel.SetActive(true);
        finishPanel.SetActive(false);
        UpgradeManager.instance.Cash += lastSessionCash;
        cashText.text = UpgradeManager.instance.Cash.ToString();
        // Cash is updated first, so the button's affordability check sees the new total.
        UpgradeManager.instance.SetForceUpgradeButton();
        RestartGameEvent.Invoke();
    }

}
