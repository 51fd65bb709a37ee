using UnityEngine;

/// <summary>
/// The share popup.
/// </summary>
public class ShareUsHandler : MonoBehaviour
{
    static ShareUsHandler _instance;
    public static ShareUsHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(ShareUsHandler)) as ShareUsHandler; return _instance; } }

    public GameObject SharePopup;

    public void ShowsharePopup()
    {
        SharePopup.SetActive(true);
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
    }
}
