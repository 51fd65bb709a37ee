using UnityEngine;

/// <summary>
/// A page UIHandler shows when its ID is asked for.
/// </summary>
[System.Serializable]
public class UIObject
{
    public int ID;
    public GameObject _object;
}
