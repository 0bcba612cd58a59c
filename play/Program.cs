// The host's part, which Unity and its scene files would play: builds the five scenes, feeds the
// player's input a line at a time and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Engine.Load clears the scene and then calls the builder stored under the name, so loading a
    /// scene name with no entry here makes the dictionary throw KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["logo"] = () => new GameObject("Logo").AddComponent<LogoTransition>();
        Engine.scenes["menu"] = Menu;
        Engine.scenes["Credits"] = () => new GameObject("Credits").AddComponent<CreditsButtonToggle>();
        Engine.scenes["GameOver"] = () =>
        {
            GameObject over = new GameObject("GameOver");
            AudioSource a = over.AddComponent<AudioSource>();
            over.AddComponent<GameOverTransition>().a = a;
        };
        Engine.scenes["GGJ17"] = Arena;
    }

    /// <summary>
    /// Each script gets the Button on its own object through its button field. The host's
    /// click=Play, click=Credits or click=Quit finds these objects by name.
    /// </summary>
    static void Menu()
    {
        GameObject play = new GameObject("Play");
        play.AddComponent<PlayScript>().button = play.AddComponent<Button>();
        GameObject credits = new GameObject("Credits");
        credits.AddComponent<CreditsScript>().button = credits.AddComponent<Button>();
        GameObject quit = new GameObject("Quit");
        quit.AddComponent<QuitScript>().button = quit.AddComponent<Button>();
    }

    /// <summary>
    /// Among the objects built here only the player has a Rigidbody, so of these only pairs with
    /// the player are checked for contact. The camera is tagged MainCamera so that Camera.main
    /// finds it for ScreenPointToRay.
    /// </summary>
    static void Arena()
    {
        GameObject camera = Place("Main Camera", 0, 20, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject player = Place("Player", 0, 0.5f, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<AudioSource>();
        Player p = player.AddComponent<Player>();
        player.AddComponent<FootStepScript>();
        camera.AddComponent<CameraFollow>().player = player;

        // The ground spans y −1 to 0 and the player's unit box spans 0 to 1. Overlaps is strict,
        // so while the player stays at y 0.5 the touching faces give no contact.
        Place("Ground", 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(60, 1, 60);
        // Each wall is 1 thick at ±30, so its inner face lies at 29.5. The player's unit box first
        // overlaps a wall once its centre passes 29 on that axis.
        Place("Wall", 30, 0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(1, 1, 60);
        Place("Wall", -30, 0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(1, 1, 60);
        Place("Wall", 0, 0.5f, 30).AddComponent<BoxCollider>().size = new Vector3(60, 1, 1);
        Place("Wall", 0, 0.5f, -30).AddComponent<BoxCollider>().size = new Vector3(60, 1, 1);

        Place("Spawn Point", -20, 0.5f, 20).tag = "Spawner";
        Place("Spawn Point", 20, 0.5f, 20).tag = "Spawner";
        Place("Spawn Point", 0, 0.5f, -20).tag = "Spawner";
        SpawnerScript spawner = new GameObject("Spawner").AddComponent<SpawnerScript>();
        spawner.player = p;

        Pickup("machinegun", 1, 25, 4, 0);
        Pickup("sniper", 2, 1, -4, 0);
        Pickup("shotgun", 3, 6, 0, 4);
        Pickup("ammo", 4, 0, 0, -4);
        Pickup("health", 5, 0, 4, 4);

        Label("Ammo").AddComponent<AmmoScript>().player = player;
        Label("TotalAmmo").AddComponent<WeaponSCript>().player = player;
        Label("PrimaryAmmo").AddComponent<PrimaryAmmoCounter>().p = p;
        Label("SecondaryAmmo").AddComponent<SecondaryAmmoCounter>().p = p;
        Label("WeaponName").AddComponent<WeaponUIScript>().p = p;
        Label("EnemiesLeft").AddComponent<EnemiesLeftScript>().s = spawner;
        Label("Wave").AddComponent<UIWaveText>().p = spawner;
        GameObject bar = new GameObject("HealthBar");
        bar.AddComponent<Image>();
        bar.AddComponent<HealthBarScript>().p = p;
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// A trigger box with no Rigidbody, so only a body such as the player gets OnTriggerEnter from
    /// it. Its Light makes Print list it. The machinegun at (4, 0) overlaps the player once the
    /// player's x passes 3 with z near 0.
    /// </summary>
    static void Pickup(string name, int id, int magCount, float x, float z)
    {
        GameObject o = Place(name, x, 0.5f, z);
        o.tag = "pickup";
        o.AddComponent<BoxCollider>().isTrigger = true;
        o.AddComponent<Light>();
        WeaponPickUpScript w = o.AddComponent<WeaponPickUpScript>();
        w.id = id;
        w.magCount = magCount;
        o.AddComponent<PickupScript>();
    }

    static GameObject Label(string name)
    {
        GameObject o = new GameObject(name);
        o.AddComponent<Text>();
        return o;
    }
}

public static class Program
{
    // Each line: an optional frame count, then held keys, mouse=X,Y, scroll=V and click=NAME.
    public static void Main()
    {
        // Makes float.Parse read '.' as the decimal point whatever the machine's locale, and makes
        // the 0.00 formats write it.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        bool quit = false;
        Application.quitting += () => quit = true;
        Engine.Load("logo");
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // A line such as "30 W D mouse=600,300" runs 30 frames with W and D held and the mouse
            // at (600, 300). A line without a leading number runs one frame, and zero or a
            // negative count runs none but still prints.
            string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            if (tokens.Length > 0 && int.TryParse(tokens[0], out int n))
            {
                frames = n;
                tokens = tokens.Skip(1).ToArray();
            }
            // Held keys and recorded clips cover only this line's frames. Input keeps its
            // previous-frame set apart, so a key held on two lines in a row gives GetKeyDown only
            // on the first.
            AudioSource.played.Clear();
            Input.held.Clear();
            foreach (string token in tokens)
            {
                string[] pair = token.Split('=');
                if (pair[0] == "mouse")
                {
                    string[] xy = pair[1].Split(',');
                    Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
                }
                else if (pair[0] == "scroll") Input.scroll = float.Parse(pair[1]);
                else if (pair[0] == "click")
                {
                    // Buttons get their listeners in Start, which runs before a click.
                    Engine.StartAll();
                    Engine.objects.First(o => o.name == pair[1]).GetComponent<Button>().onClick.Invoke();
                }
                else if (Enum.TryParse(token, out KeyCode key) && Enum.IsDefined(key)) Input.held.Add(key);
                else Console.Error.WriteLine("unknown input: " + token);
            }
            // After a Quit click no frame runs and nothing is printed, though the tokens after the
            // click were still handled.
            if (quit) break;
            for (int i = 0; i < frames; i++) Engine.Frame();
            Print();
        }
    }

    /// <summary>
    /// Lists, in creation order, each Text's content, each Image's sprite name, and the x and z of
    /// every object with a Rigidbody or Light, plus the light's intensity. The clips are those
    /// recorded since the line began.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("scene " + Engine.sceneName);
        foreach (GameObject o in Engine.objects)
        {
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Light light = o.GetComponent<Light>();
            if (text != null) Console.WriteLine("  " + o.name + ": " + text.text);
            if (image != null) Console.WriteLine("  " + o.name + ": " + image.sprite?.name);
            if (o.GetComponent<Rigidbody>() == null && light == null) continue;
            Vector3 p = o.transform.position;
            Console.WriteLine(string.Format("  {0} {1:0.00} {2:0.00}", o.name, p.x, p.z) + (light != null ? " light " + light.intensity : ""));
        }
        Console.WriteLine("  clips: " + string.Join(" ", AudioSource.played));
    }
}
