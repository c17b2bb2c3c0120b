// Stand-in for the Universal Fighting Engine (UFE): its static entry, the game modes and the config
// with the characters. Each call prints what it was asked; StartGame prints both fighters' names
// and instantiates the battle prefab that the host registers as "UFE/Battle". No fight is simulated.
using System;
using CharacterInfoEditor;
using UnityEngine;

public enum GameMode { None, MapMode, KnockoutMode, RankMode, StoryMode }

public static class UFE
{
    public static GameMode gameMode;
    public static GlobalInfo config = new GlobalInfo();

    public static void SetCPU(int player, bool cpuToggle) { Console.WriteLine("UFE.SetCPU: player " + player + " " + cpuToggle); }
    public static void PauseTimer() { Console.WriteLine("UFE.PauseTimer"); }
    public static void StartStoryModeOpeningScreen() { Console.WriteLine("UFE.StartStoryModeOpeningScreen"); }

    public static void StartGame()
    {
        Console.WriteLine("UFE.StartGame: " + config.player1Character.characterName + " vs " + config.player2Character.characterName);
        UnityEngine.Object.Instantiate(Resources.Load("UFE/Battle"));
    }
}

public class GlobalInfo
{
    public CharacterInfo player1Character;
    public CharacterInfo player2Character;
    public CharacterInfo[] characters;
}

namespace CharacterInfoEditor
{
    public class CharacterInfo
    {
        public string characterName;
        public float lifePoints;
        public float maxGaugePoints;
        public GameObject characterPrefab;
    }
}
