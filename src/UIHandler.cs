/*
 * Keeps exactly the page whose ID is requested active among the configured UI objects and records
 * the page that was shown before it. Start opens page 0, plays a sound, requests player
 * authentication once through AdsManager when one exists, and switches to the menu music unless it
 * is already playing.
 */
using UnityEngine;
/// <summary>
/// This script provides a functionality that passes the information of 
/// which page needs to be enalbed at first time.
/// </summary>

public class UIHandler : MonoBehaviour {

    [Space(10)]
    [SerializeField]
    UIObject[] _UIObject;

    [HideInInspector]
    public int currentPage;
    [HideInInspector]
    public int previousPage;

    [Space(10)]
    public UISubObject[] _UISubObject;
    [HideInInspector]
    public int currentSubPage;
    [HideInInspector]
    public int previousSubPage;

    private static UIHandler _instance = null;
    public static UIHandler Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(UIHandler)) as UIHandler;
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
    public void RequestToEnableObject(int _currentID)
    {
        // The old page is saved first, so requesting the same ID twice leaves previousPage equal
        // to currentPage.
        previousPage = currentPage;
        currentPage = _currentID;
        // Every entry with a matching ID is shown and all others are hidden; if no entry matches,
        // every page is hidden.
        foreach (UIObject objID in _UIObject)
        {
            if (objID.ID == currentPage)
            {
                objID._object.SetActive(true);
            }
            else
            {
                objID._object.SetActive(false);
            }

        }
    }
    void Start()
    {
        RequestToEnableObject(0);
        SoundHandler.Instance.playSound(2f);
        // The flag is set right after the request, so later Starts skip authentication; nothing is
        // requested when AdsManager.Instance is missing.
        if (GameManager.Instance.isAuthenticatePlayer == false && AdsManager.Instance)
        {
            AdsManager.Instance.RequestToAuthenticatePlayer();
            GameManager.Instance.isAuthenticatePlayer = true;
        }
        // The check keeps the menu track from being restarted when it is already playing.
        if (SoundManager.currentMusicClip != SOUND_CLIP.SD_MENU_BG)
        {
            SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_MENU_BG, 1);
        }
    }
    
}
