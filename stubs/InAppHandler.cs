// Stand-in for the in-app billing plugin: initialising answers "not paid" (ads stay on); nothing buys.
using System;
using UnityEngine;

public static class InAppHandler
{
    public static event Action<bool> AdStatusRecieved;
    public static event Action<int> CashPurchased;

    public static void initialize ()
    {
        Debug.Log("[InAppHandler] billing initialised: no purchases");
        if (AdStatusRecieved != null) AdStatusRecieved(false);
    }

    // Only for a test's own call: no game or host code buys.
    public static void CompletePurchase (int cash)
    {
        if (CashPurchased != null) CashPurchased(cash);
    }
}
