// The host's part, which Unity plays for these scripts: builds the scene's objects with the real
// scripts from src/ and their inspector values, with blank placeholder assets, and plays frames
// through the stand-in engine from typed commands (see README.md). Arguments: W H, the screen size.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Reads the optional screen size, builds the scene once, then runs one command per input line
    /// until the input ends or a line starts with "quit".
    /// </summary>
    static void Main(string[] args)
    {
        if (args.Length == 2)
        {
            // Set before BuildScene, so any Awake, which AddComponent sends at once, already sees
            // this size; with any other argument count the defaults stay.
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        BuildScene();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            Run(words);
        }
    }

    static void Run(string[] words)
    {
        // i indexes the first argument; Act moves it past the object name it matched, so a later
        // read of i gets the word after the name.
        int i = 1;
        switch (words[0])
        {
            case "tap":
                Act(words, ref i, o => Engine.Click(o));
                break;
            case "drag":
                // The lambda reads i only when Act calls it, after i has moved past the name: for
                // "drag Main Camera 5" the name spans words 1 and 2, i becomes 3 and Number gives
                // 5, which is one press frame, five held frames and one release frame.
                Act(words, ref i, o => Engine.Drag(o, Number(words, i)));
                break;
            case "press":
                Engine.Press(Number(words, 1));
                break;
            case "axis":
                // Parsed with the invariant culture, so "0.5" reads the same on any locale.
                Input.SetAxis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
                Input.SetAxis("Vertical", float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "wait":
                Engine.Frames(Number(words, 1));
                break;
            // Each Act call uses up at least one word, a whole matched name or one unknown word,
            // so the loop ends; "show d1 d2" tries "d1 d2", then prints d1, then d2.
            case "show":
                while (i < words.Length) Act(words, ref i, Show);
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A missing word or a non-number throws here, and neither Run nor Main catches it.
    /// </summary>
    static int Number(string[] words, int index) => int.Parse(words[index]);

    // Names may hold spaces, as "Main Camera" does: the longest run of words that names an object wins.
    static void Act(string[] words, ref int i, Action<GameObject> action)
    {
        // A trailing argument is first tried as part of a name: "drag Drag 4" looks up "Drag 4",
        // finds nothing, then matches "Drag".
        for (int end = words.Length; end > i; end--)
        {
            GameObject found = Engine.Find(string.Join(" ", words, i, end - i));
            if (found != null)
            {
                // Moved before the action runs, because the drag action reads i for its frame
                // count.
                i = end;
                action(found);
                return;
            }
        }
        // Only the first remaining word is reported and skipped; show goes on with the next word,
        // while tap and drag do nothing.
        Console.WriteLine("No object named " + words[i++]);
    }

    static void Show(GameObject o)
    {
        string line = o.name + " position " + o.transform.position + " rotation " + o.transform.eulerAngles;
        TextMesh text = o.GetComponent<TextMesh>();
        // A null text prints as empty quotes, since null?.Replace gives null and concatenation
        // treats null as empty.
        if (text != null) line += " text \"" + text.text?.Replace("\n", "\\n") + "\"";
        Renderer renderer = o.GetComponent<Renderer>();
        if (renderer is SpriteRenderer sprite) line += " sprite " + sprite.sprite?.name;
        // Reading material makes a blank one named after the object when none was set, so this
        // never meets a null material; mainTexture stays null until "_MainTex" is set.
        if (renderer?.material.mainTexture != null) line += " texture " + renderer.material.mainTexture.name;
        if (renderer != null) line += " alpha " + renderer.material.color.a.ToString("F2", CultureInfo.InvariantCulture);
        AudioSource audio = o.GetComponent<AudioSource>();
        if (audio != null && audio.isPlaying) line += " clip " + audio.clip.name;
        Console.WriteLine(line);
    }

    static GameObject New(string name, float x, float y, float z = 0f)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    /// <summary>
    /// T is added after the source, so T's Awake can already find that AudioSource through
    /// GetComponent.
    /// </summary>
    static void Button<T>(GameObject o) where T : MonoBehaviour, new()
    {
        AudioSource source = o.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = "click" };
        o.AddComponent<T>();
        o.AddComponent<TextMesh>();
        o.AddComponent<ButtonSound>().audioClip = source;
    }

    /// <summary>
    /// Objects are made in this order, which is the order Find searches and Start and Update are
    /// sent in; a field set after AddComponent is still unset in that component's Awake but set by
    /// its Start on the first frame.
    /// </summary>
    static void BuildScene()
    {
        GameObject camera = New("Main Camera", 0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();

        GameObject main = New("Main", 0f, 0f);
        // A bare Main would name the method Program.Main, so global:: picks the script class.
        main.AddComponent<global::Main>();
        main.AddComponent<Statistics>();
        main.AddComponent<SettingsCameraLocation>();
        main.AddComponent<ChangeFrameRate>();

        Texture face = new Texture { name = "dice" };
        Texture faded = new Texture { name = "dice alpha" };
        for (int n = 1; n <= 6; n++)
        {
            // x = n - 3.5 places d1 to d6 from -2.5 to 2.5 along y = -2.
            GameObject o = New("d" + n, n - 3.5f, -2f);
            o.AddComponent<Renderer>();
            o.AddComponent<AudioSource>();
            Dice dice = o.AddComponent<Dice>();
            dice.thisDiceName = "d";
            dice.thisDiceNumber = n;
            dice.howMuchDiceInThisSet = 6;
            dice.m_MainTexture = face;
            dice.m_Alpha = faded;
            dice.isDiceChangeAlpha = true;
            dice.soundRoll0 = Clips("dice roll 1", "dice roll 2");
            dice.soundRoll1 = Clips("dice2 roll");
            dice.soundRoll2 = Clips("bolter 1", "bolter 2");
            dice.soundRoll3 = Clips("bolter 3");
        }
        // Set after the loop, so only d1 starts with this flag true.
        Engine.Find("d1").GetComponent<Dice>().isAnimationEnds = true;

        // Set "a" has three unsorted dice at y = -4, set "b" two sorted dice at y = -5; x = n - 2
        // gives -1, 0, 1 and -1, 0.
        foreach ((string set, int count, bool sorted) in new[] { ("a", 3, false), ("b", 2, true) })
            for (int n = 1; n <= count; n++)
            {
                GameObject o = New(set + n, n - 2f, set == "a" ? -4f : -5f);
                o.AddComponent<Renderer>();
                o.AddComponent<AudioSource>();
                ArtDice dice = o.AddComponent<ArtDice>();
                dice.thisDiceName = set;
                dice.thisDiceNumber = n;
                dice.howMuchDiceInThisSet = count;
                dice.isDiceSort = sorted;
                dice.isDiceChangeAlpha = true;
                dice.isDiceRotate = true;
                dice.soundRoll = Clips("artillery");
            }

        New("Arrow", 0f, -6f).AddComponent<ArtRotation>();
        New("Scatter", 1f, -6f).AddComponent<Rotation>().dice = Engine.Find("d1");
        New("Artillery", 0f, -7f).AddComponent<Artillary>();

        GameObject result = New("Result", 0f, 2f);
        result.AddComponent<RollResaltText>();
        result.AddComponent<TextMesh>();

        Button<Sort>(New("Sort", -1f, 3f));
        Button<Sound>(New("Sound", 1f, 3f));

        GameObject animation = New("Animation", 0f, 3f);
        animation.AddComponent<AnimationSwitcher>().animationSwitcherButtoneSprites = Sprites("animation off", "animation on");
        animation.AddComponent<SpriteRenderer>();

        GameObject background = New("Background", 0f, 0f, 1f);
        background.AddComponent<BackgroundRotation>();
        background.AddComponent<BackGroundChanger>().BackgroundArray = Sprites("background 1", "background 2", "background 3");
        background.AddComponent<SpriteRenderer>().sprite = background.GetComponent<BackGroundChanger>().BackgroundArray[0];

        New("ToSettings", 2f, 4f).AddComponent<SettingsButton>().moveTo = SettingsButton.ComponentType.Settings;
        New("ToMain", 12f, 4f).AddComponent<SettingsButton>().moveTo = SettingsButton.ComponentType.MainScreen;

        ChangeMaterial red = New("RedBox", 9f, 1f).AddComponent<ChangeMaterial>();
        red.material = new Material { name = "red" };
        red.setName = "RedBox";
        red.isThisDefoultMaterial = true;
        ChangeMaterial blue = New("BlueBox", 11f, 1f).AddComponent<ChangeMaterial>();
        blue.material = new Material { name = "blue" };
        blue.setName = "BlueBox";

        New("Exit", 2f, -4f).AddComponent<SwitchScene>();
        New("File", 8f, -3f).AddComponent<CreateFile>();
        New("Save", 9f, -3f).AddComponent<XMLSave>();
        New("Drag", 10f, -3f).AddComponent<Drag>().xyz = new Vector3(10f, -2f, 0f);
        New("Grid", 0.137f, 0.262f, 0.5f).AddComponent<EditorGrid>();
        GameObject player = New("Player", 11f, -3f);
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerController>().speed = 100f;

        Basics basics = New("Basics", 20f, 0f).AddComponent<Basics>();
        basics.cubeA = New("CubeA", 20f, 1f).transform;
        basics.cubeB = New("CubeB", 22f, 1f).transform;
        New("Sequences", 24f, 0f).AddComponent<Sequences>().target = New("Target", 24f, 1f).transform;
    }
}
