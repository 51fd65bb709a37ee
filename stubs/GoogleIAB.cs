// Stand-in for the in-app billing plug-in: every purchase answers unpaid. It grants nothing, and
// no start, setting or date changes that.
using UnityEngine;

public static class GoogleIAB
{
    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB: purchase of " + sku + " refused: not paid");
    }
}
