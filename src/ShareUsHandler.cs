using UnityEngine;

/// <summary>
/// The share popup. While it is open, InGameHandler's result buttons wait.
/// </summary>
public class ShareUsHandler : MonoBehaviour
{
    static ShareUsHandler _instance;
    public static ShareUsHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(ShareUsHandler)) as ShareUsHandler; return _instance; } }

    public GameObject SharePopup;

    public void ShowsharePopup()
    {
        SharePopup.SetActive(true);
        InGameHandler.Instance.isshareacrive = true;
    }

    // Wired to the share button.
    public void OnClickShare()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.RequestToShare();
        }
        OnClickClose();
    }

    // Wired to the close button.
    public void OnClickClose()
    {
        SharePopup.SetActive(false);
        InGameHandler.Instance.isshareacrive = false;
    }
}
