// The engine's part, played here because Unity cannot run: every scene that the scripts load, built
// in code from blank placeholders where the editor's scenes hold art, UI and models.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers every scene, with MainMenu at build index 0 and LevelSelection at 1.</summary>
    public static void Register()
    {
        Engine.buildOrder = new[] { "MainMenu", "LevelSelection", "Gunselection", "LoadingScene", "CutSceneHeli", "FPSPrefabSandbox" };
        Engine.Register("MainMenu", BuildMainMenu);
        Engine.Register("LevelSelection", BuildLevelSelection);
        Engine.Register("Gunselection", BuildGunselection);
        Engine.Register("LoadingScene", BuildLoadingScene);
        Engine.Register("CutSceneHeli", BuildCutSceneHeli);
        Engine.Register("FPSPrefabSandbox", BuildFPSPrefabSandbox);
    }

    /// <summary>Runs frames until the scene opens, and says so.</summary>
    public static void Await(string scene, float seconds = 30)
    {
        Engine.RunUntil(() => Engine.activeScene == scene, seconds);
        Console.WriteLine("Scene: " + scene);
    }

    public static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>Adds a script on a new object, lets wire set the references to other objects of the
    /// scene, and fills the rest of its public fields with fresh placeholders.</summary>
    public static T Script<T>(string name, Transform parent = null, Action<T> wire = null) where T : MonoBehaviour, new()
    {
        T script = Obj(name, parent).AddComponent<T>();
        wire?.Invoke(script);
        Fill(script);
        return script;
    }

    /// <summary>Gives each empty public field a blank placeholder, as a scene's references would:
    /// objects under the script's own, fresh assets, and empty arrays.</summary>
    public static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(script) != null) continue;
            object placeholder =
                type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
                : type == typeof(GameObject) ? Obj(field.Name, script.transform)
                : type == typeof(Transform) ? Obj(field.Name, script.transform).transform
                : typeof(Component).IsAssignableFrom(type) ? Obj(field.Name, script.transform).AddComponent(type)
                : typeof(UnityEngine.Object).IsAssignableFrom(type) ? Activator.CreateInstance(type)
                : null;
            if (placeholder != null) field.SetValue(script, placeholder);
        }
    }

    /// <summary>Index i is level i+1's button.</summary>
    static Button[] LevelButtons(Transform parent) =>
        Enumerable.Range(1, 10).Select(level =>
        {
            GameObject button = Obj($"Level{level}Button", parent);
            button.AddComponent<Image>();
            return button.AddComponent<Button>();
        }).ToArray();

    static void Animate(params GameObject[] labels)
    {
        foreach (GameObject label in labels) label.AddComponent<Animator>();
    }

    static void BuildMainMenu()
    {
        Script<GameManager>("GameManager");
        Script<GraphicsSetings>("GraphicsSetings");
        Script<MenuAdsScript>("MenuAdsScript");
        Script<LoadLevel>("LoadLevel");
        Script<LevelManager>("LevelManager", null, m => m.LevelButtons = LevelButtons(m.transform));
    }

    static void BuildLevelSelection() =>
        Script<LevelSelection>("LevelSelection", null, s => s.LevelButtons = LevelButtons(s.transform));

    static void BuildGunselection()
    {
        Gunnext shop = Script<Gunnext>("Gunnext");
        Animate(shop.insuff, shop.equippedan);
        shop.Pistol_O.tag = "Pistol";
        shop.Pistol_O.AddComponent<gunrotation>();
        // The carousel slides toward one target object, which the script holds under two names.
        GunSecondry carousel = Script<GunSecondry>("GunSecondry");
        Animate(carousel.insuff, carousel.equippedan);
        carousel.saveguntransform = carousel.saveguntransform1.transform;
        GunSelectionController extras = Script<GunSelectionController>("GunSelectionController");
        Animate(extras.insuff, extras.equippedan, extras.insuff1, extras.equippedan1);
    }

    static void BuildLoadingScene() => Script<LoadingSceneManage>("LoadingSceneManage").hints = new string[5];

    static void BuildCutSceneHeli()
    {
        Script<CutsceneLevelLoadingControl>("CutsceneLevelLoadingControl");
        Script<CutSceneAds>("CutSceneAds");
    }

    static void BuildFPSPrefabSandbox()
    {
        GameObject player = Obj("Player");
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<FPSWalker>();
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        GameObject camera = Obj("Main Camera", player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().playerObj = player;

        // Out of play, as a prefab asset is: the spawners copy it.
        GameObject prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        GameObject enemy = Obj("Enemy", prefabs.transform);
        enemy.tag = "Team1";

        gm mission = Script<gm>("gm", null, m => { m.FpsPosition = player.transform; m.fpsmain = player; });
        GameObject Field(string name) => (GameObject)typeof(gm).GetField(name).GetValue(mission);
        // What the scene holds hidden until the mission shows it.
        string hidden = "StatsPanel levelcompletepanel levelcompletebar pausepanel pausebar levelfailpanel GameCompletionMessage BombButton "
            + "Level10Objective2 lvl10bomb1 lvl10bomb2 lvl10bomb3 lvl10bomb4 lvl10cam lvl10particle2 saadaheli lvl10hudheli fullendingGO helicontsound";
        foreach (string name in hidden.Split(' ').Concat(Enumerable.Range(1, 10).Select(level => $"Level{level}Objective")))
            Field(name).SetActive(false);
        for (int level = 1; level <= 10; level++)
        {
            GameObject root = Field("level" + level);
            root.SetActive(false);
            for (int i = 0; i < 3; i++) Obj("Enemy", root.transform).tag = "Team1";
            if (level > 1) Field($"Level{level}SpawnPoint").transform.position = new Vector3(100 * level, 0, 0);
        }
        foreach (var (bomb, spot) in new[] { (mission.Bomb1, mission.Bomb1Placement), (mission.Bomb2, mission.Bomb2Placement) })
        {
            spot.AddComponent<Collider>();
            bomb.transform.parent = spot.transform;
            bomb.AddComponent<MeshRenderer>().enabled = false;
        }

        GameObject pda = Obj("pda");
        pda.AddComponent<Collider>();
        Fill(pda.AddComponent<DevicePickup>());

        EnemySpawner spawner = Script<EnemySpawner>("EnemySpawner", null, s => { s.player = fps; s.enemy = enemy; });
        spawner.spawnPoints = new[] { spawner.SpawnPoint1, spawner.SpawnPoint2 };
        EnemySpawnerLvl6 spawner6 = Script<EnemySpawnerLvl6>("EnemySpawnerLvl6", mission.level6.transform, s => { s.player = fps; s.enemy = enemy; });
        spawner6.spawnPoints = new[] { spawner6.SpawnPoint1, spawner6.SpawnPoint2, spawner6.SpawnPoint3, spawner6.SpawnPoint4 };
        foreach (Transform[] points in new[] { spawner.spawnPoints, spawner6.spawnPoints })
            for (int i = 0; i < points.Length; i++) points[i].position = new Vector3(0, 0, 10 * (i + 1));

        // A health pack, switched on when the player uses it.
        GameObject heal = Obj("Heal");
        heal.SetActive(false);
        heal.AddComponent<Heal>();

        Script<ActivateRigidbody>("ActivateRigidbody").gameObject.AddComponent<Rigidbody>();
        // Off until its moment: while on, it holds the whole game at half speed.
        Script<Falling>("Falling").gameObject.SetActive(false);
        Script<ExampleClass>("ExampleClass");
        Script<GameControlleroverall>("GameControlleroverall");
    }
}
