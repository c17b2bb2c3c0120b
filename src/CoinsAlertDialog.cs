using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells how many more coins an upgrade needs. requiredCoins is set just after Instantiate, so it
/// is shown from Start.
/// </summary>
public class CoinsAlertDialog : MonoBehaviour
{
    public static int requiredCoins;
    public Text requiredCoinsText;

    void Start()
    {
        requiredCoinsText.text = requiredCoins + " more coins required";
    }
}
