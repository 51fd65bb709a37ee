using UnityEngine;

/// <summary>
/// The race's throttle: Speed scales how fast the jet ski covers distance.
/// </summary>
public class OnPointerClick : MonoBehaviour
{
    static OnPointerClick _instance;
    public static OnPointerClick Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(OnPointerClick)) as OnPointerClick; return _instance; } }

    public float Speed = 1f;
}
