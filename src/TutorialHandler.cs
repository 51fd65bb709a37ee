using UnityEngine;

/// <summary>
/// The Tutorial scene. Once it is done, later launches go from Title to GameUI.
/// </summary>
public class TutorialHandler : MonoBehaviour
{
    // Wired to the tutorial's done button.
    public void OnClickDone()
    {
        PlayerPrefs.SetInt("TutorialIndex", 1);
        Application.LoadLevel("GameUI");
    }
}
