/*
 * Maps pause-menu button names to actions: each click plays a sound, then reloads the current
 * scene, loads GameUI, or restores panels and resumes play.
 */
using UnityEngine;

public class PausePage : MonoBehaviour
{
    public void OnClickComplete(string _click)
    {
        SoundHandler.Instance.playSound(4f);
        // Any unrecognised name only plays the sound.
        switch (_click)
        {
            case "BTN_RESTART":
                // Time scale is set back to 1 before each branch's action, so play runs at normal
                // speed afterwards.
                Time.timeScale = 1f;
                Application.LoadLevel("" + GameManager.Instance.GoToScene);
                Debug.Log("BTN_RESTART");
                break;
            case "BTN_HOME":
                Time.timeScale = 1f;
                Debug.Log("BTN_HOME");
                Application.LoadLevel("GameUI");
                break;
            case "BTN_RESUME":
                Time.timeScale = 1f;
                // Shows panel 0 and hides panels 1 to 3, so _UIPanel must hold at least four
                // entries.
                InGameHandler.Instance._UIPanel[0].gameObject.SetActive(true);
                InGameHandler.Instance._UIPanel[1].gameObject.SetActive(false);
                InGameHandler.Instance._UIPanel[2].gameObject.SetActive(false);
                InGameHandler.Instance._UIPanel[3].gameObject.SetActive(false);
                Debug.Log("BTN_RESUME");
                GameStates.SetCurrentStateTO(GAME_STATE.INGAME);
                break;
            default:
                break;
        }
    }

}
