// Stand-in for the ads, sign-in and share plug-in: each request is logged and nothing more. No
// ad is shown, nobody is signed in and nothing is shared.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    static AdsManager _instance;
    public static AdsManager Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(AdsManager)) as AdsManager; return _instance; } }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void RequestToAuthenticatePlayer() { Debug.Log("AdsManager: sign-in asked; nobody is signed in here"); }

    public void RequestToShowAds(ADS_STATE state, float delay) { Debug.Log("AdsManager: ad " + state + " asked, after " + delay + " s; no ad is shown here"); }

    public void RequestToGPlusButton(GPLUS_STATE state) { Debug.Log("AdsManager: sign-in button " + state); }

    public void RequestToShare() { Debug.Log("AdsManager: share asked; nothing is shared here"); }
}
