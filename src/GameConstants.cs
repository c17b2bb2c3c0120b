using UnityEngine;

/// <summary>
/// Game-wide state: the menu mode, the last winner and the map levels, and the player's stored
/// progress (current boxer, health, stamina, coins, ads) kept in PlayerPrefs.
/// </summary>
public class GameConstants
{
    public enum GameMode { QUICK_MATCH, TOURNAMENT, WORLDCUP, SUDDEN_DEATH }
    public enum Winner { AI }

    public static GameMode mode;
    public static Winner winner;
    public static int MapLevelNo;
    public static int RankMapLevelNo;
    public static int LostMatchTutorial;
    public static float PlayerStamina;
    public const string INAPPKEY_REMOVEADS = "remove_ads";

    // A new player plays boxer 27, the one the first-fight tutorial is for.
    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("CurrentPlayer", 27);
    }

    public static string getPlayerName()
    {
        return UFE.config.characters[getCurrentPlayer()].characterName;
    }

    // The bars treat 5000 life and 100 stamina as full; a new boxer starts halfway.
    public static float getHealth(int player)
    {
        return PlayerPrefs.GetFloat("Health" + player, 2500);
    }

    public static void setHealth(int player, float health)
    {
        PlayerPrefs.SetFloat("Health" + player, health);
    }

    public static float getStamina(int player)
    {
        return PlayerPrefs.GetFloat("Stamina" + player, 50);
    }

    public static void setStamina(int player, float stamina)
    {
        PlayerPrefs.SetFloat("Stamina" + player, stamina);
    }

    public static int getCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
    }

    public static void SetVersus(bool shown)
    {
        PlayerPrefs.SetInt("Versus", shown ? 1 : 0);
    }

    public static void turnOffAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
    }
}
