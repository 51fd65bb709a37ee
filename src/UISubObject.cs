using UnityEngine;

/// <summary>
/// A page opened over the current page, such as the store.
/// </summary>
[System.Serializable]
public class UISubObject
{
    public GameObject _object;
}
