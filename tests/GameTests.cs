/*
 * Drives a fresh scene per test through clicks, direct calls and counted frames, then checks
 * texts, cash, saved force and button state. Wiping saved values first and clearing the static
 * events before each new Scene keeps one test's handlers and stored upgrades from leaking into the
 * next.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another: the game shares static events, UpgradeManager.instance and PlayerPrefs.
public class GameTests
{
    Scene scene;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        NewRun();
    }

    // The start program's scene in a fresh run of the program.
    void NewRun()
    {
        // Without this, old scenes' handlers stay on these static events, and every old
        // ArrowManager would fly too.
        ArrowManager.SessionFinishEvent = null;
        ArrowManager.MoveDistanceChangedEvent = null;
        Controller.ArrowFiredEvent = null;
        UIManager.RestartGameEvent = null;
        scene = new Scene();
    }

    string Shoot()
    {
        Assert.True(scene.Click("shoot"));
        return scene.ui.distanceText.text;
    }

    [Fact]
    public void ShotFliesLandsWithGoldAndRestartBanksIt()
    {
        scene.controller.OnShoot();
        Assert.False(scene.startPanel.activeSelf);
        // Speed 10 covers 0.2 × 0.98^k metres in frame k, about 7.08 m after 61 frames, not yet
        // landed.
        for (int frame = 0; frame < 61; frame++) scene.Frame();
        Assert.Equal("7", scene.ui.distanceText.text);
        Assert.False(scene.finishPanel.activeSelf);
        while (!scene.finishPanel.activeSelf) scene.Frame();
        Assert.Equal("distance 9, gold 9, cash 0, level 1, price 18, upgrade button off, force 0.5", scene.ToString());

        Assert.True(scene.Click("restart"));
        Assert.Equal("distance 0, gold 9, cash 9, level 1, price 18, upgrade button off, force 0.5", scene.ToString());

        Assert.Equal("9", Shoot());
        scene.Click("restart");
        // Two 9-metre sessions bank 18, which meets the level-1 price of 18.
        Assert.Equal(18, scene.upgrades.Cash);
        Assert.True(scene.upgrades.forceUpgradeButton.interactable);
    }

    [Fact]
    public void AnUpgradeNeedsItsPriceAndAdvancesTheTier()
    {
        scene.upgrades.Cash = 17;
        scene.upgrades.forceUpgradeButton.interactable = true;
        scene.upgrades.OnUpgradeForce();
        // 17 is short of the price 18: nothing is spent, but the button turns off.
        Assert.Equal(17, scene.upgrades.Cash);
        Assert.False(scene.upgrades.forceUpgradeButton.interactable);

        scene.upgrades.Cash = 20;
        scene.upgrades.OnUpgradeForce();
        Assert.Equal("distance , gold , cash 2, level 2, price 24, upgrade button off, force 1.2", scene.ToString());
    }

    [Fact]
    public void TheLastOfTheFortyNineTiersEndsTheUpgrades()
    {
        PlayerPrefs.SetInt("CurrentForceLevel", 48);
        scene.upgrades.Cash = 1000;
        scene.upgrades.SetForceUpgradeButton();
        Assert.Equal("distance , gold , cash 1000, level 49, price 306, upgrade button on, force 0.5", scene.ToString());

        scene.upgrades.OnUpgradeForce();
        scene.upgrades.OnUpgradeForce();
        // Only one 306 is taken: the second call, past the last tier, spends nothing.
        Assert.Equal(694, scene.upgrades.Cash);
        Assert.Equal(34.8f, PlayerPrefs.GetFloat("Force"), 3);
        Assert.False(scene.upgrades.forceUpgradeButton.interactable);
    }

    [Fact]
    public void UpgradedForceFliesFartherAndCarriesOverToTheNextRun()
    {
        Assert.Equal("9", Shoot());
        scene.upgrades.Cash = 9;
        scene.Click("restart");
        Assert.True(scene.Click("upgrade"));
        // Force 1.2 gives speed 24, landing after 158 frames at 23 metres.
        Assert.Equal("23", Shoot());
        scene.Click("restart");

        NewRun();
        // Level, force and cash come back from saved values; cash 23 under price 24 keeps upgrade
        // refused.
        Assert.Equal("distance , gold , cash 23, level 2, price 24, upgrade button off, force 1.2", scene.ToString());
        Assert.False(scene.Click("upgrade"));
    }

    [Fact]
    public void AnalyticsEnumsAreBuiltIntoTheGameAsDeclared()
    {
        // The analytics enums live in the game's own assembly.
        Assert.Equal(typeof(UIManager).Assembly, typeof(GAErrorSeverity).Assembly);
        Assert.Equal(2, (int)GAResourceFlowType.Sink);
    }
}
