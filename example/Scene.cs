// The engine host's part: builds in code the scene that the engine would load, then turns the
// commands into clicks, touches, keys, contacts and frames.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, then acts as the interpreter for the host's text commands.
/// Create adds every object to Engine's object list in a fixed order and wires the Game's fields to
/// them. It also records each panel, label and button, keying each button's click by its command
/// text. Run turns a command into one of these: a direct call on Game, an input state followed by
/// one frame, a contact sent to the cube, a run of frames, or a printout. Only press, drag,
/// release, key and frames advance time; clicks and contacts take effect between frames.
/// </summary>
public class Scene
{
    /// <summary>
    /// Seconds passed to each Engine.Frame. The clock moves by this times Time.timeScale, so
    /// "frames 60" is one second at timeScale 1 and no time at timeScale 0.
    /// </summary>
    public const float FrameLength = 1f / 60;

    public Game game;
    public GameObject cube;
    /// <summary>
    /// Panels and labels in creation order, kept only for Show's printout.
    /// </summary>
    public List<GameObject> panels = new List<GameObject>();
    public List<Text> texts = new List<Text>();
    /// <summary>
    /// Keyed by the command text, the same key as in clicks; a second button with the same command
    /// would replace the first in both.
    /// </summary>
    public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    private Dictionary<string, System.Action> clicks = new Dictionary<string, System.Action>();

    /// <summary>A new scene on the platform, after its first frame, which starts the game.</summary>
    public static Scene Build(RuntimePlatform platform = RuntimePlatform.Android)
    {
        // NewScene empties Engine's object list, so it must come before Create: each GameObject
        // adds itself to that list when constructed, and frames, tag searches and raycasts walk
        // that list.
        Engine.NewScene();
        // Set before the first frame, so the Start methods run by that frame see the chosen
        // platform.
        Application.platform = platform;
        Scene scene = new Scene();
        scene.Create();
        Engine.Frame(FrameLength);
        return scene;
    }

    private void Create()
    {
        // The camera is created first, so its Game comes first in Engine's list and its Start and
        // Update run ahead of the Player object's on every frame.
        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds the camera by this tag, and Autoplay reaches the Game through
        // Camera.main.
        camera.tag = "MainCamera";
        // Straight down over the track at 0.02 world units a pixel: the cube shows at y 100, the
        // screen's x 0 to 480 spans world x -4.8 to 4.8.
        camera.transform.position = new Vector3(0, 20, 3);
        camera.AddComponent<Camera>().orthographicSize = 8;
        camera.AddComponent<AudioSource>();
        game = camera.AddComponent<Game>();

        game.dirLight = new GameObject("Directional Light");
        game.dirLight.AddComponent<Light>();

        cube = new GameObject("Player");
        cube.transform.position = new Vector3(0, 0.5f, -3);
        Player player = cube.AddComponent<Player>();
        player.x_speed = 90;
        player.y_speed = 60;
        player.z_speed = 30;
        player.magicEffect = Prefab("MagicEffect");
        cube.AddComponent<Autoplay>();
        cube.AddComponent<Rigidbody>();
        // The default box of size 1, centred at y 0.5, tops out at 1, above the ground's 0.5, so a
        // touch over the cube hits the cube; at y 100 that touch is at x 240.
        cube.AddComponent<BoxCollider>();
        game.player = cube;

        // Ground 1 spans world z -5 to 5 and ground 2 spans z 5 to 15, so the walls stand at z -4,
        // -2, 0, 2, 4 and 6, 8, 10, 12, 14.
        game.ground1 = Ground(0, out game.walls1, out game.stars1);
        game.ground2 = Ground(10, out game.walls2, out game.stars2);
        game.collisionEffect = Prefab("CollisionEffect");
        game.continueEffect = Prefab("ContinueEffect");
        game.wallColors = new Color[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.5f, 0.9f), new Color(0.95f, 0.75f, 0.2f), new Color(0.4f, 0.8f, 0.4f) };
        game.groundColors = new Color[] { new Color(0.2f, 0.1f, 0.1f), new Color(0.1f, 0.1f, 0.25f), new Color(0.25f, 0.2f, 0.05f), new Color(0.05f, 0.2f, 0.1f) };
        game.goalSound = new AudioClip();
        game.pressSound = new AudioClip();
        game.starSound = new AudioClip();

        GameObject canvas = new GameObject("Canvas");
        game.panelMenu = Panel(canvas, "panelMenu");
        game.hiScore = Label(game.panelMenu, "hiScore");
        game.subPanelMenu = Panel(game.panelMenu, "subPanelMenu");
        game.buttonPlay = Button(game.subPanelMenu, "play", game.startGame);
        game.buttonReplay = Button(game.subPanelMenu, "replay", game.startGame);
        game.buttonContinue = Button(game.subPanelMenu, "continue", game.continueGame);
        game.continueText = Label(game.buttonContinue, "continueText");
        Button(game.subPanelMenu, "share", game.shareGame);
        // The sound starts on, so only the button that turns it off shows.
        game.buttonSoundOn = Button(game.subPanelMenu, "sound on", game.soundOn);
        game.buttonSoundOn.SetActive(false);
        game.buttonSoundOff = Button(game.subPanelMenu, "sound off", game.soundOff);

        game.panelCounters = Panel(canvas, "panelCounters");
        game.goalsCounter = Label(game.panelCounters, "goalsCounter");
        game.starsCounter = Label(game.panelCounters, "starsCounter");
        game.message = Label(game.panelCounters, "message");
        Button(game.panelCounters, "pause", game.pauseGame);
        Button(game.panelCounters, "tap", game.tapAutoplay);
        game.panelInstructions = Panel(canvas, "panelInstructions");
        game.moveText = Label(game.panelInstructions, "moveText");
        game.panelPause = Panel(canvas, "panelPause");
        game.pausedText = Label(game.panelPause, "pausedText");
        Button(game.panelPause, "unpause", game.unpauseGame);
        game.panelWon = Panel(canvas, "panelWon");
        game.youwinText = Label(game.panelWon, "youwinText");
        game.panelRate = Panel(canvas, "panelRate");
        game.rateUsText = Label(game.panelRate, "rateUsText");
        // Each rate label is a child of its button, so hiding the button also takes its label out
        // of the hierarchy.
        game.rateNowText = Label(Button(game.panelRate, "rate now", game.rateNow), "rateNowText");
        game.rateLaterText = Label(Button(game.panelRate, "rate later", game.rateLater), "rateLaterText");
        game.rateNeverText = Label(Button(game.panelRate, "rate never", game.rateNever), "rateNeverText");
    }

    /// <summary>10 long with five walls and five stars; its box's top is at y 0.5, under the cube's.</summary>
    private GameObject Ground(float z, out GameObject[] walls, out GameObject[] stars)
    {
        GameObject ground = new GameObject("Ground");
        ground.transform.position = new Vector3(0, 0, z);
        ground.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
        walls = new GameObject[5];
        stars = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Local z 2i - 4 gives -4, -2, 0, 2, 4. The wall object itself stays Untagged, so "hit
            // Wall" finds its halves, not the wall.
            walls[i] = Child(ground, "Wall", "Untagged", new Vector3(0, 0, 2 * i - 4));
            walls[i].AddComponent<Wall>();
            foreach (string half in new string[] { "Wleft", "WRight" })
            {
                // Both halves sit at the same spot, tagged Wall, with a plain Collider, which
                // Physics.Raycast ignores because it finds only BoxColliders.
                GameObject block = Child(walls[i], half, "Wall", new Vector3(0, 0.49f, 0));
                block.AddComponent<Renderer>();
                block.AddComponent<Collider>();
            }
            Child(walls[i], "Goal", "Goal", new Vector3(0, 0.5f, 0)).AddComponent<Collider>();
            // Local z 2i - 5 gives -5, -3, -1, 1, 3, one unit before each wall; on the first
            // ground the star at -3 is exactly where the cube starts.
            stars[i] = Child(ground, "Star", "Star", new Vector3(0, 0.5f, 2 * i - 5));
            stars[i].AddComponent<Collider>();
        }
        return ground;
    }

    private static GameObject Child(GameObject parent, string name, string tag, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.tag = tag;
        // Parenting must come before the local position because SetParent keeps the world
        // position. With a ground at z 10, setting (0, 0, -4) first would leave the wall at world
        // z -4 instead of 6.
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>An asset, not a part of the scene: it stays inactive, and copies of it are shown.</summary>
    private static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // Inactive objects are skipped by frames, tag searches and raycasts, so the prefab itself
        // never acts.
        prefab.SetActive(false);
        return prefab;
    }

    private GameObject Panel(GameObject parent, string name)
    {
        GameObject panel = Child(parent, name, "Untagged", new Vector3(0, 0, 0));
        panels.Add(panel);
        return panel;
    }

    private Text Label(GameObject parent, string name)
    {
        Text text = Child(parent, name, "Untagged", new Vector3(0, 0, 0)).AddComponent<Text>();
        texts.Add(text);
        return text;
    }

    private GameObject Button(GameObject parent, string command, System.Action click)
    {
        GameObject button = Child(parent, "button " + command, "Untagged", new Vector3(0, 0, 0));
        buttons[command] = button;
        clicks[command] = click;
        return button;
    }

    /// <summary>One command; an unknown one, or a click on a hidden button, says so.</summary>
    public void Run(string line)
    {
        // Empty entries are dropped and the words rejoined with single spaces, so "  sound   on "
        // matches the "sound on" button.
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        string command = string.Join(" ", words);
        float x = 0;
        float y = 0;
        int count;
        if (clicks.ContainsKey(command))
        {
            // A button counts as shown only if it and every ancestor are active, so a hidden panel
            // hides all its buttons. The click calls the Game method at once, with no frame.
            if (buttons[command].activeInHierarchy)
            {
                clicks[command]();
            }
            else
            {
                System.Console.WriteLine("the " + command + " button is not shown");
            }
        }
        else if (words.Length == 3 && (words[0] == "press" || words[0] == "drag") && Number(words[1], out x) && Number(words[2], out y))
        {
            if (words[0] == "press")
            {
                // Press raises the held and down flags. Engine.Frame clears down at its end, so
                // the press is seen as new for exactly this frame.
                Input.Press(x, y);
            }
            else
            {
                // Drag only moves the pointer: held stays as the last press or release left it,
                // and no down or up flag is raised.
                Input.mousePosition = new Vector3(x, y, 0);
            }
            Engine.Frame(FrameLength);
        }
        else if (command == "release")
        {
            Input.Release();
            Engine.Frame(FrameLength);
        }
        else if (words.Length == 2 && words[0] == "key" && System.Enum.IsDefined(typeof(KeyCode), words[1]))
        {
            Input.PressKey((KeyCode)System.Enum.Parse(typeof(KeyCode), words[1]));
            Engine.Frame(FrameLength);
        }
        else if (words.Length == 2 && words[0] == "hit" && (words[1] == "Goal" || words[1] == "Wall" || words[1] == "Star"))
        {
            // A contact runs no frame, so Update sees its effects only at the next frame-running
            // command.
            Hit(words[1]);
        }
        else if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out count))
        {
            // A zero or negative count runs no frame.
            for (int i = 0; i < count; i++)
            {
                Engine.Frame(FrameLength);
            }
        }
        else if (command == "show")
        {
            Show();
        }
        else
        {
            System.Console.WriteLine("unknown command: " + line);
        }
    }

    private static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>The cube's contact with the nearest active object so tagged.</summary>
    private void Hit(string tag)
    {
        // SendMessage does not check whether the cube is active, so this check keeps contacts from
        // reaching a hidden cube.
        if (!cube.activeInHierarchy)
        {
            System.Console.WriteLine("the cube is not shown");
            return;
        }
        GameObject nearest = null;
        float best = 0;
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tag))
        {
            Vector3 d = obj.transform.position - cube.transform.position;
            // Squared distance is enough to rank the candidates and needs no square root.
            float distance = d.x * d.x + d.y * d.y + d.z * d.z;
            // Ties keep the first found in creation order, so of a wall's two halves at one spot,
            // Wleft wins over WRight.
            if (nearest == null || distance < best)
            {
                nearest = obj;
                best = distance;
            }
        }
        if (nearest == null)
        {
            System.Console.WriteLine("no " + tag + " is shown");
            return;
        }
        // The contact carries the nearest object's first Collider and goes to every cube component
        // with an OnCollisionEnter.
        cube.SendMessage("OnCollisionEnter", new Collision(nearest.GetComponent<Collider>()));
    }

    private void Show()
    {
        List<string> shown = new List<string>();
        foreach (GameObject panel in panels)
        {
            if (panel.activeInHierarchy)
            {
                shown.Add(panel.name);
            }
        }
        System.Console.WriteLine("panels: " + string.Join(", ", shown));
        shown.Clear();
        foreach (KeyValuePair<string, GameObject> button in buttons)
        {
            if (button.Value.activeInHierarchy)
            {
                shown.Add(button.Key);
            }
        }
        System.Console.WriteLine("buttons: " + string.Join(", ", shown));
        foreach (Text text in texts)
        {
            // Newlines are written as \n so each label stays on one output line; labels print
            // whether or not they are shown.
            System.Console.WriteLine(text.name + ": " + text.text.Replace("\n", "\\n"));
        }
        // Invariant culture and two decimals give the same output on any locale; for example, 1.5
        // prints as 1.50.
        System.Console.WriteLine("cube x: " + cube.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture));
    }
}
