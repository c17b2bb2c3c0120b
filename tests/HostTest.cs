/*
 * Gives every test a freshly reset engine, PlayerPrefs and game statics, captures console output,
 * then starts the host. xUnit builds a new instance per test, so this reset comes before each one.
 * The helpers find active objects by name and check clicks and printed lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh: an empty scene, no PlayerPrefs, a new game's statics.</summary>
public abstract class HostTest
{
    protected readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Billing.paid = false;
        AdConstants.shouldBannerShowInMatch = 0;
        GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
        GameConstants.MapLevelNo = GameConstants.RankMapLevelNo = GameConstants.LostMatchTutorial = 0;
        UFE.gameMode = GameMode.None;
        // Redirected before Host.Start so that the host's own prints are captured as well.
        Console.SetOut(output);
        Host.Start();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Throws a NullReferenceException when no active object has that name.
    /// </summary>
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static string TextOf(string name) { return Get<Text>(name).text; }
    protected static float Fill(string name) { return Get<Image>(name).fillAmount; }
    protected static void Click(params string[] names) { foreach (string name in names) Assert.True(Host.Click(name), name); }
    protected bool Printed(string line) { return output.ToString().Contains(line); }
}
