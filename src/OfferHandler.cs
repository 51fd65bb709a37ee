using UnityEngine;

/// <summary>
/// The offer popups of the upgrade page; each popup's close button hides it.
/// </summary>
public class OfferHandler : MonoBehaviour
{
    static OfferHandler _instance;
    public static OfferHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(OfferHandler)) as OfferHandler; return _instance; } }

    public GameObject[] OfferPopup;

    public void ShowOfferPopup(int offerNo)
    {
        for (int index = 0; index < OfferPopup.Length; index++)
        {
            OfferPopup[index].SetActive(index == offerNo);
        }
    }
}
