using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins from a fresh engine and plays the start's scenes through its input and frames.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        GameManager.instance = null;
        Scenes.Register();
    }

    protected static string Scene => SceneManager.activeScene;

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    /// <summary>A level with the mouse over the ground straight ahead of the player's start.</summary>
    protected static void Level()
    {
        Input.mousePosition = new Vector3(400, 500, 0);
        Load("lvl_00");
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static T One<T>() => Object.FindObjectsOfType<T>().Single();

    protected static Transform At(string name) => GameObject.Find(name).transform;
}
