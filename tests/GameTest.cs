// Each test starts from a fresh engine and cleared PlayerPrefs, and opens its screen through the
// example's scene builders, as the game builds it. The engine's state is static: one test at a time.
using System;
using System.IO;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Advertisement.SetReadyForTest(false);
        Admob.Instance().banners.Clear();
        Scenes.Register();
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static T Open<T>(string scene) where T : Component
    {
        Engine.Load(scene);
        Engine.Frame();
        return Object.FindObjectOfType<T>();
    }

    /// <summary>The main menu first, for the kept GameManager, then the chosen level's mission.</summary>
    protected static gm Mission(int level)
    {
        Open<GameManager>("MainMenu");
        GameManager.instance.selectedLevel = level;
        return Open<gm>("FPSPrefabSandbox");
    }

    /// <summary>Kills enemies as the controller does: each destroyed, with gm counting it.</summary>
    protected static void Kill(gm mission, int count)
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Team1").Take(count))
        {
            Object.Destroy(enemy);
            mission.deathcounts++;
        }
    }

    protected static string Banner() => Admob.Instance().banners.TryGetValue("defaultBanner", out var banner) ? banner.size.ToString() : null;

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
