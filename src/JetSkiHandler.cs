using UnityEngine;

/// <summary>
/// The race's jet ski: shows the chosen model, rides on while the race runs and counts what it
/// touches.
/// </summary>
public class JetSkiHandler : MonoBehaviour
{
    static JetSkiHandler _instance;
    public static JetSkiHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(JetSkiHandler)) as JetSkiHandler; return _instance; } }

    public GameObject[] JetSkiModels;
    // Metres a second at full throttle.
    public float speed = 25f;

    [HideInInspector]
    public float meters;
    [HideInInspector]
    public int coinCount;
    [HideInInspector]
    public int jumpCount;

    void Start()
    {
        for (int index = 0; index < JetSkiModels.Length; index++)
        {
            JetSkiModels[index].SetActive(index == GameManager.Instance.JetSkyNumber);
        }
        SoundHandler.Instance.JetSkiTransform = transform;
    }

    void Update()
    {
        if (GameStates.currentState == GAME_STATE.INGAME)
        {
            meters += speed * OnPointerClick.Instance.Speed * Time.deltaTime;
        }
    }

    /// <summary>
    /// Touches count only while the race runs.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (GameStates.currentState != GAME_STATE.INGAME)
        {
            return;
        }
        switch (other.tag)
        {
            case "Coin":
                coinCount++;
                GameManager.Instance.TotalCoins++;
                break;
            case "Obstacle":
                HealthBar.Instance.TakeDamage();
                break;
            case "Ramp":
                jumpCount++;
                break;
        }
    }
}
