/*
 * Shows the saved coin count in CoinLabel from Start on; the last HUD to awake becomes the static
 * instance.
 */
using UnityEngine;

public class UIHUD : MonoBehaviour {
    public static UIHUD instance;

    public UILabel CoinLabel;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ChangeCurrentCoin();
    }

    public void ChangeCurrentCoin()
    {
        CoinLabel.text = PlayerPrefsKey.GetGameCoins().ToString();
    }
}
