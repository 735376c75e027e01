// The start: plays the engine's part. It registers House and SampleScene, loads House as Unity does at
// launch, and plays one session through everything the game offers, as a player and the engine
// would, printing after each step what the screen shows and what PlayerPrefs holds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using TMPro;

// A fixed seed makes every UnityEngine.Random draw the same on each run, so the whole printout
// repeats.
UnityEngine.Random.InitState(10);
Scenes.Register();
// Holds the last printed value of each animator flag, keyed as object name, a dot, then parameter
// name. Show uses it to print only flags that are new or have changed.
Dictionary<string, bool> flagsSeen = new Dictionary<string, bool>();

SceneManager.LoadScene("House");
Engine.Frame();
Show("Launch: House");
GameObject canvas = GameObject.Find("Canvas");
Click(canvas, "openCanvasStore");
foreach (string panel in new[] { "openHair", "openMobilia", "openBall", "openSkin" }) Click(canvas, panel);
Click(canvas, "closedCanvasStore");

Click(canvas, "DisplayVideoAd", 0, "rewarded video watched to the end");
// From here on, every shown ad reports Skipped instead of Finished, until the flag is cleared
// after this one click.
Advertisement.viewerSkips = true;
Click(canvas, "DisplayVideoAd", 0, "rewarded video skipped");
Advertisement.viewerSkips = false;
Click(canvas, "openCanvasStore");
// There are three presses in a row, each with its own frame and printout, so the output shows what
// every press changes in coins, texts and PlayerPrefs.
for (int press = 1; press <= 3; press++) Click(GameObject.Find("Skin Craque"), "buySkin", null, "Skin Craque pressed (" + press + ")");
Click(canvas, "openMobilia");
Click(GameObject.Find("Sofa"), "buySkin", null, "Sofa pressed, too dear");
Click(canvas, "DisplayInterstitialADS");
Click(canvas, "closedCanvasStore");

GameObject.Find("SkyboxDropdown").GetComponent<Dropdown>().value = 1;
Click(GameObject.Find("SkyboxDropdown"), "ChangeSkybox", null, "dropdown: second skybox");
Click(GameObject.Find("SkyboxRotator"), "ToggleSkyboxRotation");
Engine.Run(3f);
Show("3 s later, rotating");
Click(GameObject.Find("SkyboxRotator"), "ToggleSkyboxRotation");
// This is sent without Click, so no frame runs first. Run(0.04f) then gives two frames of 0.02 s
// before the match is printed.
canvas.SendMessage("playGame");
Engine.Run(0.04f);
Show("Play: the match starts");
// Round 1: two taps, the passes, the header and a swipe that, as physics would have it, meets the goal.
Tap(true);
Event("Bigodon", "passe", "animation event: Bigodon passes");
Event("Bola", "spawnQuickTimeButton", "animation event: the ball asks for the second button");
Tap(false);
Event("Bigodon (1)", "passe", "animation event: Bigodon (1) passes");
Event("Bola", "desativa", "animation event: the kick animation ends");
Swipe();
// There is no physics, so the hit is staged: the Collision carries the goal object, whose tag
// Goleira is set in Scenes.
Event("Bola", "OnCollisionEnter", "the ball hits the goal", new Collision(GameObject.Find("Goleira")));
Event("Bigodon (1)", "stopComemorationPlayer2", "animation event: the celebration ends");
// Round 2: the button's animation ends untapped, then the ball's miss animation ends.
Engine.Run(1.6f);
Event("QuickTimeButton(Clone)", "failedAnimation", "animation event: the button ends untapped");
Event("Bola", "dethBall", "animation event: the miss animation ends");
// Round 3: the swipe meets a defender.
Tap(true);
Event("Bola", "spawnQuickTimeButton", "animation event: the ball asks for the second button");
Tap(false);
Event("Bola", "desativa", "animation event: the kick animation ends");
Swipe();
Event("Bola", "OnCollisionEnter", "the ball hits a defender", new Collision(GameObject.Find("Defensor")));
// Round 4: no swipe; the camera kicks at 0.8 s, the shot is missed at 1.6 s.
Tap(true);
Event("Bola", "spawnQuickTimeButton", "animation event: the ball asks for the second button");
Tap(false);
Event("Bola", "desativa", "animation event: the kick animation ends");
// 0.9 s is 45 frames and 0.8 s is 40 more, so the two printouts fall on either side of the 1.6 s
// mark.
Engine.Run(0.9f);
Show("0.9 s without a swipe");
Engine.Run(0.8f);
Show("1.7 s without a swipe: missed");
Event("Bola", "dethBall", "animation event: the miss animation ends");
// Frames still run here. With time scale 0, deltaTime is 0 and Time.time stays put, so
// WaitForSeconds never ends and bursts stay playing; only unscaled time grows.
Engine.Run(2f);
Show("2 s after game over: time stands still");
// SceneObjects also holds inactive objects, which Find skips. Instantiate names its copies with a
// (Clone) suffix, so the prefix match catches them.
Console.WriteLine("   power-ups that appeared: " + string.Join(", ", Engine.SceneObjects.Where(o => o.name.StartsWith("PowerUp")).Select(o => o.name + " at " + o.transform.position)));
Event("Torcida", "getEffect", "animation event: effect 1 (confetti)", 1);
Click(GameObject.Find("Main Camera"), "goHomeinGame", null, "go home from the paused match");
Click(GameObject.Find("Canvas"), "playGame", null, "play again");
Click(GameObject.Find("Main Camera"), "reiniciar", null, "restart the match");
Click(GameObject.Find("Main Camera"), "goHome", null, "go home");

// Click runs one frame after the message, so Start, Update, coroutines, deferred destroys and any
// requested scene load all happen before Show reads the state.
void Click(GameObject target, string method, object value = null, string step = null)
{
    target.SendMessage(method, value);
    Engine.Frame();
    Show(step ?? target.name + ": " + method);
}

// No frame runs here. Destroys outside a frame take effect at once, but Start, Update and
// coroutines wait for the next Click or Run. A missing or inactive target makes Find return null.
void Event(string target, string method, string step, object value = null)
{
    GameObject.Find(target).SendMessage(method, value);
    Show(step);
}

// A quick-time button: the first one comes 1.5 s after the ball spawns (waited as 1.6 s); the player taps it.
void Tap(bool waitForSpawn)
{
    // Tap(false) follows an event that asks for the button, so it does not wait. Find takes the
    // first active clone.
    if (waitForSpawn) Engine.Run(1.6f);
    GameObject button = GameObject.Find("QuickTimeButton(Clone)");
    Console.WriteLine($"   button under {button.transform.parent.gameObject.name} at {button.transform.position}");
    Click(button, "chamaAnimation", null, "tap on the quick-time button");
}

// A swipe up and to the right: the finger goes down, moves for 0.2 s and lifts.
void Swipe()
{
    // Touches are cleared at the end of every frame, so each one is put just before the frame that
    // must read it.
    Engine.PutTouch(TouchPhase.Began, new Vector2(100, 100));
    Engine.Frame();
    // The Began frame, nine empty frames and then the Ended frame mean the two touches are read 10
    // × 0.02 = 0.2 s apart.
    Engine.Run(0.18f);
    Engine.PutTouch(TouchPhase.Ended, new Vector2(160, 400));
    Engine.Frame();
    Show("swipe from (100, 100) to (160, 400) in 0.2 s");
}

void Show(string step)
{
    Console.WriteLine($"== {step}  [scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}]");
    if (SceneManager.GetActiveScene().buildIndex == 0)
    {
        SaveGame save = GameObject.Find("Main Camera").GetComponent<SaveGame>();
        Console.WriteLine($"   coins HUD {GameObject.Find("CoinsHud").GetComponent<TextMeshProUGUI>().text}, coins {save.player.coins}, skin {save.player.idSkin}, high score {save.GetHighPlayerScore()}");
        Console.WriteLine("   shown: " + Shown("CanvasStore", "PanelSkin", "PanelHair", "PanelFurniture", "PanelBall"));
        // Products is the list from the last House build, so the buttons printed are those of the
        // loaded scene.
        foreach (ButtonBuy product in Scenes.Products.Select(p => p.GetComponent<ButtonBuy>()))
        {
            Console.WriteLine($"   {product.gameObject.name} ({product.tag}): price text {product.coinUI.text}, ads text {product.adsUI.text}");
        }
        Console.WriteLine($"   skybox {RenderSettings.skybox.name}, rotation {RenderSettings.skybox.GetFloat("_Rotation"):0.##}, shader time {Shader.GetGlobalFloat("globalUnscaledTime"):0.###} (unscaled time {Time.unscaledTime:0.##})");
    }
    else
    {
        GameSystem game = GameObject.Find("GameSystem").GetComponent<GameSystem>();
        Console.WriteLine($"   score text {GameObject.Find("Score (TMP)").GetComponent<TextMeshProUGUI>().text}, lives {game.life}, steps {game.chutaso}, round coins {game.coins}");
        Console.WriteLine("   shown: " + Shown("Vida1", "Vida2", "Vida3", "Tutorial", "GameOver", "QuickTimeButton(Clone)", "Bola"));
        Console.WriteLine("   skin on Char: " + GameObject.Find("Char").GetComponent<Renderer>().material.mainTexture?.name);
        foreach (string name in new[] { "Bigodon", "Bigodon (1)", "Player1", "Main Camera", "Bola", "VuvuzelaRight", "VuvuzelaLeft" })
        {
            // Find skips inactive or missing objects; for those, the empty dictionary prints no
            // flags.
            foreach (KeyValuePair<string, bool> flag in GameObject.Find(name)?.GetComponent<Animator>().parameters ?? new Dictionary<string, bool>())
            {
                if (flagsSeen.TryGetValue(name + "." + flag.Key, out bool was) && was == flag.Value) continue;
                flagsSeen[name + "." + flag.Key] = flag.Value;
                Console.WriteLine($"   animator {name}: {flag.Key} = {flag.Value}");
            }
        }
        string[] effects = { "ConfeteVerde", "ConfeteVermelho", "ConfeteAzul", "ConfeteVerde (1)", "ConfeteVermelho (1)", "ConfeteAzul (1)", "Particles_Poof", "Particles_Star" };
        // A burst counts as playing for its duration in scaled time after Play, so it keeps
        // playing while time is stopped.
        Console.WriteLine("   effects playing: " + string.Join(", ", effects.Where(e => GameObject.Find(e).GetComponent<ParticleSystem>().isPlaying)));
        GameObject ball = GameObject.Find("Bola");
        if (ball != null)
        {
            Console.WriteLine($"   ball at {ball.transform.position}, force {ball.GetComponent<Rigidbody>().force}, touch input {(ball.GetComponent<Touch>().enabled ? "on" : "off")}");
        }
    }
    string[] keys = { "Coins", "gols", "CafecomLeite", "Skin", "Price Skin Craque", "Ads Skin Craque", "Price Sofa", "Ads Sofa" };
    Console.WriteLine("   PlayerPrefs: " + string.Join(", ", keys.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
}

// Gives the names of the objects Find sees, so inactive ones are left out.
string Shown(params string[] names) => string.Join(", ", names.Where(n => GameObject.Find(n) != null));
