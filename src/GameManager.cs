using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's progress for the whole run: one instance, not a scene object. Saved values are
/// loaded from PlayerPrefs when it is first used.
/// </summary>
public class GameManager
{
    static GameManager _instance = null;
    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameManager();
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    // The race scene chosen on the menu.
    public string GoToScene;
    public bool isAuthenticatePlayer;
    public int countUnlockAllJetSki;
    public int JetSkyNumber;
    public bool isLevelFailRetry;

    public int TotalCoins;
    public int LevelNumberCity;
    public int LevelNumberForest;
    public int LevelNumberSnow;
    public int BestDistance1;
    public int BestDistance2;
    public int BestDistance3;

    // Entry n+1 is "1" when jet ski slot n is owned; entry 0 is unused and slot 0 is owned from
    // the start.
    public List<string> UPGRADES;

    GameManager()
    {
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        LevelNumberCity = PlayerPrefs.GetInt("LevelNumberCity");
        LevelNumberForest = PlayerPrefs.GetInt("LevelNumberForest");
        LevelNumberSnow = PlayerPrefs.GetInt("LevelNumberSnow");
        BestDistance1 = PlayerPrefs.GetInt("BestDistance1");
        BestDistance2 = PlayerPrefs.GetInt("BestDistance2");
        BestDistance3 = PlayerPrefs.GetInt("BestDistance3");

        string upgrades = PlayerPrefs.GetString("UPGRADES");
        UPGRADES = new List<string>((upgrades == "" ? "0,1,0,0,0,0,0,0,0,0,0" : upgrades).Split(','));

        if (PlayerPrefs.GetString(GameEnums.IsRate) == "")
        {
            PlayerPrefs.SetString(GameEnums.IsRate, "false");
        }
    }

    /// <summary>
    /// Buys jet ski slot upgradeVal when the coins cover the price; otherwise nothing changes.
    /// </summary>
    public void ItemPurchased(int upgradeVal, int price)
    {
        if (TotalCoins < price)
        {
            Debug.Log("Not enough coins: " + TotalCoins + " of " + price);
            return;
        }
        TotalCoins -= price;
        PlayerPrefs.SetInt("TotalCoins", TotalCoins);
        UPGRADES[upgradeVal + 1] = "1";
        PlayerPrefs.SetString("UPGRADES", string.Join(",", UPGRADES.ToArray()));
        UpgradeHandler.Instance.SetToBuyUpgrade(upgradeVal);
    }
}
