// The start: plays once through the game as a user would, from the main menu to the first mission
// and back to level selection, with this example doing the engine's part.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scenes.Register();
Engine.Load("MainMenu");
Console.WriteLine("Scene: MainMenu");
Engine.Run(0.1f);
Console.WriteLine("Recommended quality: " + Object.FindObjectOfType<GraphicsSetings>().RecomendedSettings.text);

Object.FindObjectOfType<LoadLevel>().LoadThisLevel();
Scenes.Await("LevelSelection");
Object.FindObjectOfType<LevelSelection>().LevelToLoad(1);
Scenes.Await("Gunselection");
Object.FindObjectOfType<Gunnext>().nextbutton();
Scenes.Await("LoadingScene");
Scenes.Await("CutSceneHeli");
Scenes.Await("FPSPrefabSandbox");

Engine.Run(1);
gm mission = gm.instance;
foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Team1"))
{
    // As the controller kills an enemy.
    Object.Destroy(enemy);
    mission.deathcounts++;
    Engine.Run(0.5f);
}
Engine.RunUntil(() => mission.StatsPanel.activeSelf, 5);
Console.WriteLine($"Reward: {mission.TotalReward.text}; coins: {PlayerPrefs.GetInt("coins")}");

mission.StatsContinueButton();
Engine.RunUntil(() => mission.levelcompletepanel.activeSelf, 1);
mission.next();
Scenes.Await("LevelSelection");
Engine.Frame();
Button[] buttons = Object.FindObjectOfType<LevelSelection>().LevelButtons;
Console.WriteLine("Open levels: " + string.Join(", ", Enumerable.Range(1, 10).Where(level => buttons[level - 1].interactable)));
