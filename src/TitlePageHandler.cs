/*
 * Runs the title screen: on first launch it resets the tutorial progress and marks that setup as
 * done, then sets the game state to the title page. Enabling the object arms a one-shot trigger,
 * and the first later call to UpdateUIScene plays the title's entrance (an iTween elastic scale
 * plus a coroutine fade-in) and starts a three-second timer. When that timer ends, the tutorial
 * scene loads if the tutorial index is still 0, and otherwise the main game UI loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TitlePageHandler : MonoBehaviour {

    [SerializeField] Image title;
   bool touching = false;
    int eIndex;

    /// <summary>
    /// The cached instance is looked up with FindObjectOfType only while it is null, so the first
    /// access, or any access after it is set to null, searches the scene.
    /// </summary>
    private static TitlePageHandler _instance = null;
    public static TitlePageHandler Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType(typeof(TitlePageHandler)) as TitlePageHandler;
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
   
    // Use this for initialization
    void Start () {
        // GetInt returns 0 for a missing key, so this block runs only on first launch; storing -1
        // stops it from running again.
        if (PlayerPrefs.GetInt("ePlayerPref") == 0)
        {
            PlayerPrefs.SetInt("TutorialIndex", 0);
            PlayerPrefs.SetInt("ePlayerPref", -1);
        }
        GameStates.SetCurrentStateTO(GAME_STATE.TITLE_PAGE);
    }

    void OnEnable()
    {
        // Each enable re-arms the trigger, so the entrance can play again after the object is
        // disabled and enabled.
        eIndex = 1;
    }

    IEnumerator RequestToLoadNextScene(float lTime)
    {
        yield return new  WaitForSeconds(lTime);
       
        Application.LoadLevel((PlayerPrefs.GetInt("TutorialIndex") == 0) ? "Tutorial" : "GameUI");
    }
    void EnterAnimation()
    {
        // With showIndex 1 the title scales to 1 after a 0.2 s delay with an elastic ease, then
        // iTweenOnComplete is called on this object.
        SetToiTweenEffect(title.gameObject, 0.2f, 0.2f, 1);

        // With a start alpha of 0 the image fades from fully transparent to opaque over 0.5 s.
        FadeIn(title, 0.5f, 0, OnComplete);
    }
    void SetToInitialValue()
    {
        title.GetComponent<CanvasRenderer>().SetAlpha(1f);
        
        EnterAnimation();
        StartCoroutine(RequestToLoadNextScene(3.0f));
  
    }
    public void UpdateUIScene()
    {
        // The flag is cleared before the entrance starts, so repeated calls neither restart the
        // animation nor queue a second scene load.
        if (eIndex == 1)
        {
            eIndex = -1;
            SetToInitialValue();

        }
    
	}
    void SetToiTweenEffect(GameObject gObject, float fDelay, float sDeleay, int showIndex)
    {
        // Any showIndex other than 0 to 3 plays no tween.
        switch(showIndex)
        {
            case 0:
                  iTween.FadeTo(gObject, iTween.Hash("alpha", 1.0, "time", 0.5, "delay", fDelay));
                  iTween.ScaleTo(gObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", sDeleay, "volume", 2.0));
                break;
            case 1:
                iTween.ScaleTo(gObject, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.2, "delay", sDeleay, "volume", 1.0, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "iTweenOnComplete", "oncompletetarget", this.gameObject));
                break;
            case 2:
                iTween.FadeTo(gObject, iTween.Hash("alpha", 1.0, "time", 0.1, "delay", fDelay, "easetype", iTween.EaseType.linear));
                iTween.ScaleTo(gObject, iTween.Hash("x", 1, "y", 1, "time", 0.2, "delay", sDeleay, "volume", 1.0, "easetype", iTween.EaseType.easeOutElastic));
                  
                break;
            case 3:
                iTween.FadeTo(gObject, iTween.Hash("alpha", 1.0, "time", 0.1, "delay", fDelay, "easetype", iTween.EaseType.easeInQuad));
                iTween.ScaleTo(gObject, iTween.Hash("x", 0, "y", 0, "time", 0.15, "delay", sDeleay, "volume", 2.0, "easetype", iTween.EaseType.easeOutBounce));
                break;
        }
    }
    void SetToiTweenEffect(GameObject gObject, float x, float y, float delay,  int showIndex)
    {
        switch (showIndex)
        {
            case 0:
                iTween.MoveTo(gObject.gameObject, iTween.Hash("x", x, "y", y, "time", 0.5, "delay", delay, "volume", 2.0, "easetype", iTween.EaseType.easeOutQuart));
                break;
        }
    }
    void FadeIn(Image sRenderer, float fadeTime, float startAlpha, System.Action onCompleteAction)
    {
        StartCoroutine(DoFadeIn(sRenderer, fadeTime, startAlpha, onCompleteAction));
    }

    IEnumerator DoFadeIn(Image sRenderer, float fadeTime, float startAlpha, System.Action onCompleteAction)
    {
        Color endCol = sRenderer.color;
        endCol.a = 1;
        Color startCol = sRenderer.color;
        // A negative startAlpha keeps the image's current alpha as the starting value.
        if (startAlpha >= 0)
            startCol.a = startAlpha;

        float fTimer = 0.0f;
        // With fadeTime 0.5 and 0.1 s frames, t goes 0.2, 0.4 … 1.0; Lerp clamps t above 1. If
        // fadeTime is 0 or less, the loop is skipped and the color never changes, but the callback
        // still runs.
        while (fTimer < fadeTime)
        {
            fTimer += Time.deltaTime;
            sRenderer.color = Color.Lerp(startCol, endCol, fTimer / fadeTime);
            yield return null;
        }

        if (onCompleteAction != null) onCompleteAction();
    }
    void OnComplete()
    { 
    }
    void iTweenOnComplete()
    {
    }
}
