using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coin balance, the "BusTotalCoins" wallet that TruckGamePlay pays into. Scripts change
/// coins and set coinsReset (after adding coinsAdd) or coinsMinus (after taking coinsSub).
/// </summary>
public class MoneyHandler : MonoBehaviour
{
    public static int coins, coinsAdd, coinsSub;
    public static bool coinsReset, coinsMinus;

    public Text CoinsText;
    public Text CoinsChangeText;

    void Start()
    {
        coins = PlayerPrefs.GetInt("BusTotalCoins");
    }

    void Update()
    {
        if (coinsReset || coinsMinus)
        {
            CoinsChangeText.text = coinsReset ? "+" + coinsAdd : "-" + coinsSub;
            PlayerPrefs.SetInt("BusTotalCoins", coins);
            coinsReset = false;
            coinsMinus = false;
        }
        CoinsText.text = coins.ToString();
    }
}
