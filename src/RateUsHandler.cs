using UnityEngine;

/// <summary>
/// The rate popup. While it is open, InGameHandler's result buttons wait.
/// </summary>
public class RateUsHandler : MonoBehaviour
{
    static RateUsHandler _instance;
    public static RateUsHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(RateUsHandler)) as RateUsHandler; return _instance; } }

    public GameObject RatePopup;
    public string storeURL;

    public void ShowRateMePopup()
    {
        RatePopup.SetActive(true);
        InGameHandler.Instance.Israteactive = true;
    }

    // Wired to the rate button: the player is not asked again.
    public void OnClickRate()
    {
        PlayerPrefs.SetString(GameEnums.IsRate, "true");
        Application.OpenURL(storeURL);
        OnClickLater();
    }

    // Wired to the later button.
    public void OnClickLater()
    {
        RatePopup.SetActive(false);
        InGameHandler.Instance.Israteactive = false;
    }
}
