using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The main menu page (UIHandler page 0): its buttons choose the race scene.
/// </summary>
public class MenuPageHandler : MonoBehaviour
{
    static MenuPageHandler _instance;
    public static MenuPageHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(MenuPageHandler)) as MenuPageHandler; return _instance; } }

    public Button BTN_CITY;
    public Button BTN_FOREST;
    public Button BTN_SNOW;

    void Start()
    {
        GameStates.SetCurrentStateTO(GAME_STATE.MAIN_MENU);
        SetToiTweenEffect();
    }

    /// <summary>
    /// Slides the race buttons up into place, one after another.
    /// </summary>
    public void SetToiTweenEffect()
    {
        iTween.MoveTo(BTN_CITY.gameObject, iTween.Hash("y", 0, "time", 0.5, "delay", 0.2, "volume", 1.0));
        iTween.MoveTo(BTN_FOREST.gameObject, iTween.Hash("y", 0, "time", 0.5, "delay", 0.3, "volume", 1.0));
        iTween.MoveTo(BTN_SNOW.gameObject, iTween.Hash("y", 0, "time", 0.5, "delay", 0.4, "volume", 1.0));
    }

    public void OnClick(string _click)
    {
        StartCoroutine(ieOnClick(_click));
    }

    IEnumerator ieOnClick(string _click)
    {
        yield return new WaitForSeconds(0.35f);
        OnClickComplete(_click);
    }

    void OnClickComplete(string _click)
    {
        SoundHandler.Instance.playSound(4);
        switch (_click)
        {
            case "BTN_CITY":
                OpenUpgradePage("City");
                break;
            case "BTN_FOREST":
                OpenUpgradePage("Forest");
                break;
            case "BTN_SNOW":
                OpenUpgradePage("Snow");
                break;
        }
    }

    /// <summary>
    /// The chosen scene is played from the upgrade page's jet ski buttons.
    /// </summary>
    void OpenUpgradePage(string scene)
    {
        GameManager.Instance.GoToScene = scene;
        GameStates.SetCurrentStateTO(GAME_STATE.UPGRADE_PAGE);
        UIHandler.Instance.RequestToEnableObject(1);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.RequestToGPlusButton(GPLUS_STATE.HIDE);
        }
    }
}
