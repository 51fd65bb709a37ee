using UnityEngine;

/// <summary>
/// The jet ski's health: each obstacle takes a share, and with none left the level fails.
/// </summary>
public class HealthBar : MonoBehaviour
{
    static HealthBar _instance;
    public static HealthBar Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(HealthBar)) as HealthBar; return _instance; } }

    public GameObject BoatWakeEffect;
    public GameObject JetSkiPlayer;

    public float health = 100f;
    public float obstacleDamage = 25f;

    public void TakeDamage()
    {
        health -= obstacleDamage;
        if (health <= 0)
        {
            SetToLevelFail();
        }
    }

    /// <summary>
    /// Shows only the level fail panel, as setToLevelComplete does for a win.
    /// </summary>
    void SetToLevelFail()
    {
        GameStates.SetCurrentStateTO(GAME_STATE.LEVEL_FAIL);
        InGameHandler.Instance._UIPanel[0].gameObject.SetActive(false);
        InGameHandler.Instance._UIPanel[1].gameObject.SetActive(true);
        InGameHandler.Instance._UIPanel[2].gameObject.SetActive(false);
        InGameHandler.Instance._UIPanel[3].gameObject.SetActive(false);
        InGameHandler.Instance.SetToiTweenEffectForGameover();
        SoundHandler.Instance.RequesttoReplaceMusic(SOUND_CLIP.SD_LEVEL_FAIL, 1f);
        SoundHandler.Instance.RequestToSoundStop(SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.RequestToShowAds(ADS_STATE.LEVEL_FAIL, gameConfigs.LcAdDelay);
        }
    }
}
