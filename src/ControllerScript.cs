/*
 * Static helpers that load the GamePlay scene, store RatedApp as 1, and return the same six-name
 * team array on every call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerScript
{
    static readonly string[] teams = { "USA", "Mexico", "UK", "Russia", "Cuba", "Japan" };

    public static void LoadGamePlayScene()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public static void userHasRatedApp()
    {
        PlayerPrefs.SetInt("RatedApp", 1);
    }

    public static string[] getArrayOfTeams()
    {
        return teams;
    }
}
