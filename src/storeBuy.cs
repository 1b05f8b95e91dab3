/*
 * Sets up Google Play in-app billing with three products and queries owned items at start. Update
 * polls PlayerPrefs flags for purchase and consume errors and shows the matching dialog once.
 */
using UnityEngine;

public class storeBuy : MonoBehaviour
{

    private string[] productIdentifiers;

    void Awake()
    {
        GoogleIAB.enableLogging(true);
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(key);
        productIdentifiers = new string[3] { "disable_ads", "add_200_coins", "add_1000_coins" };
        GoogleIAB.queryInventory(productIdentifiers);
    }

    public void buyProduct(int id)
    {
        // The id must be 0, 1 or 2, which index disable_ads, add_200_coins and add_1000_coins. Any
        // other id throws.
        GoogleIAB.purchaseProduct(productIdentifiers[id]);
    }

    /// <summary>
    /// Google Play gives owned products back through the inventory, so it is queried again.
    /// </summary>
    public void restoreTransactions()
    {
        GoogleIAB.queryInventory(productIdentifiers);
    }

    void Update()
    {
        // Clearing the flag after toggling stops the dialog from being toggled again on the next
        // frame.
        if (PlayerPrefs.GetInt("errorPurchaseDialog") == 1)
        {
            GameObject.Find("Main Camera").GetComponent<menuController>().dialogToggle(GameObject.Find("errorPurchaseDialog"));
            PlayerPrefs.SetInt("errorPurchaseDialog", 0);
        }
        if (PlayerPrefs.GetInt("errorConsumeDialog") == 1)
        {
            GameObject.Find("Main Camera").GetComponent<menuController>().dialogToggle(GameObject.Find("errorConsumeDialog"));
            PlayerPrefs.SetInt("errorConsumeDialog", 0);
        }
    }
}
