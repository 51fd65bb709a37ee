using UnityEngine;

/// <summary>
/// The Loading scene: after a short wait it loads the race scene chosen on the menu.
/// </summary>
public class LoadingHandler : MonoBehaviour
{
    public float waitTime = 1f;

    void Start()
    {
        Invoke("LoadRace", waitTime);
    }

    void LoadRace()
    {
        Application.LoadLevel(GameManager.Instance.GoToScene);
    }
}
