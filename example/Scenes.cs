// House (build index 0) and SampleScene (build index 1), built in code as the engine would load them:
// the objects the scripts find by name or tag or take in their fields, with their Inspector values.
// The art is blank: textures and materials with only a name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using AllIn1SpriteShader;

public static class Scenes
{
    /// <summary>
    /// These names must match those passed to LoadScene. Build index 0 is how Show tells House
    /// apart from the match.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("House", 0, House);
        Engine.AddScene("SampleScene", 1, SampleScene);
    }

    /// <summary>Sets a field as the Inspector does, a private [SerializeField] one too.</summary>
    public static T Set<T>(this T component, string field, object value) where T : Component
    {
        // The field is looked up by name on the component's own type, public or not. A wrong name
        // gives null and SetValue then throws, as it does for a value of the wrong type. Returning
        // the component lets the calls chain.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject child = new GameObject(name) { transform = { position = new Vector3(x, y, 0) } };
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>The store products of the House last loaded.</summary>
    public static List<GameObject> Products { get; private set; }

    /// <summary>
    /// AddComponent runs Awake at once on active scene objects, before the Set calls that follow.
    /// Awake therefore sees default field values, while Start, in the next frame, sees the values
    /// set here.
    /// </summary>
    static void House()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<SaveGame>();
        new GameObject("CoinsHud").AddComponent<TextMeshProUGUI>().text = "0";

        GameObject store = new GameObject("CanvasStore");
        GameObject[] panels = { Child("PanelSkin", store), Child("PanelHair", store), Child("PanelFurniture", store), Child("PanelBall", store) };
        // The list is also kept in the static property, so the host can read the products after
        // the scene is built.
        List<GameObject> products = Products = new List<GameObject>
        {
            Product("Skin Craque", "Skin", panels[0], 60, 2, 1),
            Product("Sofa", "Moveis", panels[2], 500, 0, 2),
        };
        camera.AddComponent<SaveStore>().Set("produtos", products);

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Ads>().Set("valorRecompensa", 100);
        canvas.AddComponent<House>().Set("canvasStore", store).Set("panelSkin", panels[0]).Set("panelHair", panels[1])
            .Set("panelFurniture", panels[2]).Set("panelBall", panels[3]);
        canvas.AddComponent<Menu>();

        GameObject dropdown = Child("SkyboxDropdown", canvas);
        dropdown.AddComponent<Dropdown>();
        // The scene starts on the first material, so Show has a skybox to print before any choice
        // is made.
        dropdown.AddComponent<SkyboxChanger>().Skyboxes = new[] { new Material("Skybox Day"), new Material("Skybox Night") };
        RenderSettings.skybox = dropdown.GetComponent<SkyboxChanger>().Skyboxes[0];
        new GameObject("SkyboxRotator").AddComponent<SkyboxRotator>();
        new GameObject("GlobalShaderTime").AddComponent<SetGlobalTime>();
    }

    /// <summary>A store product: its button (ButtonBuy) with a price text and an ads text.</summary>
    static GameObject Product(string name, string tag, GameObject panel, int price, int ads, int id)
    {
        GameObject product = Child(name, panel);
        product.tag = tag;
        // Both products take idType 1; their ids, 1 and 2, tell them apart.
        product.AddComponent<ButtonBuy>().Set("id", id).Set("idType", 1).Set("price", price).Set("numberAds", ads)
            .Set("coinUI", Child(name + " Price", product).AddComponent<Text>())
            .Set("adsUI", Child(name + " Ads", product).AddComponent<Text>());
        return product;
    }

    static void SampleScene()
    {
        // A prefab stays out of the scene. Its scripts get no Awake and are never found or updated
        // until Instantiate copies them.
        GameObject ball = Engine.Prefab("Bola", "Bola");
        // The field points at the prefab itself. Copies keep that same reference, because Copy is
        // a memberwise clone.
        ball.AddComponent<Ball>().Set("ballprefab", ball);
        ball.AddComponent<Animator>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Touch>().Set("throwForceInXandY", 0.5f).Set("throwForceInZ", 50f);
        GameObject button = Engine.Prefab("QuickTimeButton");
        button.AddComponent<Quicktime>();

        foreach (string life in new[] { "Vida1", "Vida2", "Vida3" }) new GameObject(life);
        GameObject panel = new GameObject("PanelGameplay");
        Child("Buttons", panel);
        // This makes four markers at x = i × 2 − 3, that is −3, −1, 1 and 3, all at y 1.
        Transform[] markers = Enumerable.Range(0, 4).Select(i => Child("ButtonPlace" + i, panel, i * 2 - 3, 1).transform).ToArray();
        new GameObject("LocalSpawn") { transform = { position = new Vector3(0, 1, -5) } };
        new GameObject("Score (TMP)").AddComponent<TextMeshProUGUI>().text = "0";

        GameObject system = new GameObject("GameSystem");
        // As in House, GameSystem's Awake runs before these values are set.
        GameSystem game = system.AddComponent<GameSystem>().Set("buttom", button).Set("panelGameplay", panel.transform)
            .Set("positionButtom", markers).Set("ballprefab", ball).Set("timerEventPowerUp", 2f);
        game.life = 3;
        game.lifeUi = new GameObject[3];
        game.gameOver = new GameObject("GameOver");
        game.tuto = new GameObject("Tutorial");
        system.AddComponent<SaveGame>()
            .Set("textureSkin", new List<Texture> { new Texture("Char Default"), new Texture("Char Craque") })
            .Set("textureSkin2", new List<Texture> { new Texture("Char2 Default"), new Texture("Char2 Craque") });
        // Power-ups spawn between x −4 and 4 and y 0.5 and 3, at z 2, from two out-of-scene
        // prefabs.
        system.AddComponent<PowerUp>().Set("spawnMinX", -4f).Set("spawnMaxX", 4f).Set("spawnMinY", 0.5f).Set("spawnMaxY", 3f).Set("spawnZ", 2f)
            .Set("powerUps", new[] { Engine.Prefab("PowerUpTime"), Engine.Prefab("PowerUpDouble") });

        foreach (string vuvuzela in new[] { "VuvuzelaRight", "VuvuzelaLeft" }) new GameObject(vuvuzela).AddComponent<Animator>();
        foreach (string burst in new[] { "ConfeteVerde", "ConfeteVermelho", "ConfeteAzul", "ConfeteVerde (1)", "ConfeteVermelho (1)", "ConfeteAzul (1)", "Particles_Poof", "Particles_Star" })
        {
            new GameObject(burst).AddComponent<ParticleSystem>();
        }
        new GameObject("System").AddComponent<Effects>();
        new GameObject("Torcida").AddComponent<EffectsAnimation>();

        GameObject red = new GameObject("Bigodon");
        // Both players get Bigodon as player1, so the red one's field points at its own object.
        foreach (GameObject player in new[] { red, new GameObject("Bigodon (1)") })
        {
            player.AddComponent<Animator>();
            player.AddComponent<Jogadores>().Set("ballprefab", ball).Set("player1", red);
        }
        new GameObject("Player1").AddComponent<Animator>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Animator>();
        camera.AddComponent<Menu>();
        new GameObject("Char").AddComponent<Renderer>();
        new GameObject("Char2").AddComponent<Renderer>();
        // These tags travel with the objects that Program passes in its staged collisions.
        new GameObject("Goleira") { tag = "Goleira" };
        new GameObject("Defensor") { tag = "Defensor" };
    }
}
