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

    protected static T Get<T>() where T : MonoBehaviour => (T)Commands.Script(typeof(T).Name);
    protected static void Click<T>(string method) => Commands.Click(typeof(T).Name, method);
}
