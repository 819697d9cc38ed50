using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene as the program does: fresh engine state, prefs in memory, a seeded Random.</summary>
public abstract class Game
{
    protected static void Load(string scene, int seed = 1)
    {
        Engine.Reset();
        Scenes.Register();
        Random.InitState(seed);
        Engine.LoadScene(scene);
        Engine.Frame(Commands.Step);
    }

    /// <summary>The level with its player released (as holding l does), these settings saved first.</summary>
    protected static void Level(params (string key, int value)[] prefs)
    {
        Load("TitleScreen");
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
        Engine.LoadScene("Level");
        Commands.Hold("l", true);
        Commands.Hold("l", false);
    }

    /// <summary>Spawns an enemy prefab and wakes it as StageManager does.</summary>
    protected static GameObject Wake(string prefab, Vector3 at)
    {
        var enemy = Object.Instantiate(Scenes.Enemies[prefab], at, Quaternion.identity);
        Engine.Frame(Commands.Step);
        enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        enemy.GetComponent<Animator>().SetBool("Start", true);
        foreach (var script in enemy.GetComponents<MonoBehaviour>())
        {
            script.enabled = true;
            script.GetType().GetMethod("ForStageManager").Invoke(script, null);
        }
        return enemy;
    }

    /// <summary>Runs frames until a script of one of these classes is in the scene, or the time is up.</summary>
    protected static bool Appears(float seconds, params System.Type[] scripts)
    {
        for (float t = 0; t < seconds; t += Commands.Step)
        {
            Engine.Frame(Commands.Step);
            if (Engine.Scene().Any(g => g.activeInHierarchy && scripts.Any(s => g.GetComponent(s) != null))) return true;
        }
        return false;
    }

    /// <summary>The scene's live scripts of this class.</summary>
    protected static T[] All<T>() => Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

    protected static T Get<T>() where T : MonoBehaviour => (T)Commands.Script(typeof(T).Name);
    protected static void Click<T>(string method) => Commands.Click(typeof(T).Name, method);
}
