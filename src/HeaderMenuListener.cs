/*
 * Shows the stored coin count in coinsText at Start, and again whenever updateCoins is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour
{
    public Text coinsText;

    void Start()
    {
        updateCoins();
    }

    public void updateCoins()
    {
        coinsText.text = GameConstants.getCoins().ToString();
    }
}
