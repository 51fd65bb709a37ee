using UnityEngine;

/// <summary>
/// One jet ski slot of the upgrade page, shown when countUpgrade equals its ID.
/// </summary>
[System.Serializable]
public class UpgradeTex
{
    public int ID;
    public GameObject _object;
}
