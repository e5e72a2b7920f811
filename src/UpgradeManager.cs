/*
 * Keeps the force upgrade track and stores cash, force and level in PlayerPrefs. Awake publishes
 * the instance and builds 49 price and force steps, and Start seeds the force on first run and
 * refreshes the UI. OnUpgradeForce pays for the step at the current level, advances the level and
 * stores that step's force. SetForceUpgradeButton shows the next step and enables the button only
 * when it is affordable.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    [Serializable]
    public class UpgradeItem
    {
        public int amount;
        public float force;
        public UpgradeItem(int cash, float frc)
        {
            amount = cash;
            force = frc;
        }
    }


    public List<UpgradeItem> forceUpgrades = new List<UpgradeItem>();
    public Button forceUpgradeButton = null;
    public Text forceLevelText = null;
    public Text forceCashText = null;
    public Text cashText = null;

    public static UpgradeManager instance;

    #region saving

    /// <summary>
    /// These properties read and write PlayerPrefs on every access, and a missing key reads as 0.
    /// </summary>
    float Force
    {
        get { return PlayerPrefs.GetFloat("Force"); }
        set { PlayerPrefs.SetFloat("Force", value); }
    }


    public int Cash
    {
        get { return PlayerPrefs.GetInt("Cash"); }
        set { PlayerPrefs.SetInt("Cash", value); }
    }

    int CurrentForceLevel
    {
        get { return PlayerPrefs.GetInt("CurrentForceLevel"); }
        set { PlayerPrefs.SetInt("CurrentForceLevel", value); }
    }
    #endregion

    private void Awake()
    {
        instance = this;
        CreateForceList();
    }
    private void Start()
    {
        CheckFirst();
        SetForceUpgradeButton();
        cashText.text = Cash.ToString();
    
    }


    public void SetForceUpgradeButton()
    {
        // A level equal to the list count means every step is bought, so the button is disabled
        // and the level and price texts stay as they were.
        if (CurrentForceLevel >= forceUpgrades.Count)
        {
            forceUpgradeButton.interactable = false;
            cashText.text = Cash.ToString();
            return;
        }
        forceLevelText.text = (CurrentForceLevel + 1).ToString();
        forceCashText.text = forceUpgrades[CurrentForceLevel].amount.ToString();
        forceUpgradeButton.interactable = Cash >= forceUpgrades[CurrentForceLevel].amount;
        cashText.text = Cash.ToString();
    }

    public void OnUpgradeForce()
    {
        if (CurrentForceLevel >= forceUpgrades.Count) return;
        UpgradeItem item = forceUpgrades[CurrentForceLevel];

        if (item.amount > Cash)
        {
            forceUpgradeButton.interactable = false;
            return;
        }
        else 
        {
            // Cash is charged before the level advances, so the refresh prices the following step
            // against the reduced total.
            Cash -= item.amount;
            CurrentForceLevel++; 
            Force = item.force;
            SetForceUpgradeButton();
        }
    }

    void CheckFirst()
    {
        // A missing "first" key reads as 0, so the starting force of 0.5 is written only once.
        if (PlayerPrefs.GetInt("first") == 0)
        {
            Force = 0.5f;
            PlayerPrefs.SetInt("first",1);
        }

    }

    void CreateForceList()
    {
        float frcValue = 0.5f;
        int cashValue = 12;
        // For i = 1 to 49, level 0 costs 18 for force 1.2, and level 48 costs 12 + 49*6 = 306 for
        // 0.5 + 49*0.7 = 34.8.
        for (int i = 1; i<50;i++)
        {
            int cash = cashValue + (i * 6);
            float frc = frcValue + (i*0.7f);
            forceUpgrades.Add(new UpgradeItem(cash, frc));
        }
    }
}
