/*
 * Reads the knockout match number from PlayerPrefs, 0 when unset.
 */
using UnityEngine;

public class UFEGameConstants
{
    public static int getKnockoutMatchNumber()
    {
        return PlayerPrefs.GetInt("KnockoutMatchNumber", 0);
    }
}
