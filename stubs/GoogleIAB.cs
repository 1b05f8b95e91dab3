// Stand-in for the Google Play billing plugin: each call is written to the log and nothing is
// ever bought.
using UnityEngine;

public static class GoogleIAB
{
    public static void enableLogging(bool shouldEnable)
    {
        Engine.Log("GoogleIAB.enableLogging " + shouldEnable);
    }

    public static void init(string publicKey)
    {
        Engine.Log("GoogleIAB.init " + publicKey);
    }

    public static void queryInventory(string[] skus)
    {
        Engine.Log("GoogleIAB.queryInventory " + string.Join(" ", skus));
    }

    public static void purchaseProduct(string sku)
    {
        Engine.Log("GoogleIAB.purchaseProduct " + sku);
    }
}
