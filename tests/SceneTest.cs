// The base of every test: empty PlayerPrefs, time scale 1, the scenes that example/ registers.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.viewerSkips = false;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
    }

    /// <summary>Loads a scene and plays two frames: the second starts the first ball.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Run(0.04f);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Flag(string name, string parameter) => Get<Animator>(name).GetBool(parameter);

    protected static GameSystem Game => Get<GameSystem>("GameSystem");

    protected static ButtonBuy Product(string name) => Scenes.Products.First(p => p.name == name).GetComponent<ButtonBuy>();

    /// <summary>Opens the store on a panel and lets its buttons start.</summary>
    protected static void OpenStore(string panel)
    {
        Find("Canvas").SendMessage("openCanvasStore");
        Find("Canvas").SendMessage(panel);
        Engine.Frame();
    }
}
