// One short test a job, through the scripts of src/ joined as example/ joins them, then the rules
// that the jobs rest on. The scripts keep their state in statics, so the tests run one at a time.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for each fact, so the constructor below runs before every test and
/// puts the shared statics back to the same start.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// Tests check textures with Assert.Same, so each die must hold this exact instance rather than
    /// an equal copy.
    /// </summary>
    static readonly Texture face = new Texture { name = "dice" };
    /// <summary>
    /// The texture a die is expected to show when it took no part in the last roll.
    /// </summary>
    static readonly Texture faded = new Texture { name = "dice alpha" };

    /// <summary>
    /// Clears the engine's objects, seeds the random source and writes back every static the tests
    /// read. Without this, tallies and flags from one test would leak into the next.
    /// </summary>
    public ScriptTests()
    {
        Engine.Reset();
        // A fixed seed makes the rolled faces and drawn quotes come out the same on each run, so
        // the checks that read resting faces are repeatable.
        UnityEngine.Random.InitState(7);
        Dice.whichDiceRollNowIterator = Dice.howManyDiceInThisRoll = Dice.isDiceSort = 0;
        Dice.sholdWeRoll = Dice.ArtRotationSwitch = false;
        System.Array.Clear(Dice.rollResaltArr);
        ArtDice.artWhichDiceRollNowIterator = ArtDice.artHowManyDiceInThisRoll = 0;
        ArtDice.artSholdWeRoll = false;
        RollResaltText.summ = 0;
        System.Array.Clear(RollResaltText.count);
        System.Array.Clear(Statistics.rolls);
        Statistics.rollsNumber = 0;
        Sound.soundSwitcher = 1;
        AnimationSwitcher.isAnimationTornOn = true;
        SwitchScene.sceneSwitch = false;
    }

    /// <summary>
    /// The object's name counts: Engine.Find looks objects up by it.
    /// </summary>
    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Numbers the dice 1 to count, and a tap rolls as many dice as the tapped die's number. For
    /// example, tapping the fourth die rolls four.
    /// </summary>
    static Dice[] DiceSet(int count) => Enumerable.Range(1, count).Select(n =>
    {
        GameObject o = new GameObject("d" + n);
        o.AddComponent<Renderer>();
        o.AddComponent<AudioSource>();
        Dice dice = o.AddComponent<Dice>();
        dice.thisDiceNumber = n;
        dice.m_MainTexture = face;
        dice.m_Alpha = faded;
        // With this on, dice left out of a roll show the faded texture, which the first test
        // checks.
        dice.isDiceChangeAlpha = true;
        dice.soundRoll1 = new[] { new AudioClip { name = "roll" } };
        return dice;
    }).ToArray();

    /// <summary>
    /// Every die is named "a", so one set stands for one name. The sorted test renames its first
    /// set so that the two sets stay apart.
    /// </summary>
    static ArtDice[] ArtSet(int count, bool sorted) => Enumerable.Range(1, count).Select(n =>
    {
        GameObject o = new GameObject("a" + n);
        o.AddComponent<Renderer>();
        o.AddComponent<AudioSource>();
        ArtDice dice = o.AddComponent<ArtDice>();
        dice.thisDiceName = "a";
        dice.thisDiceNumber = n;
        dice.isDiceSort = sorted;
        dice.isDiceChangeAlpha = dice.isDiceRotate = true;
        dice.soundRoll = new[] { new AudioClip { name = "artillery" } };
        return dice;
    }).ToArray();

    /// <summary>
    /// ButtonSound gets the object's own AudioSource, so a test can read isPlaying on the button
    /// itself to see whether its click sounded.
    /// </summary>
    static GameObject Button<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject o = new GameObject(name);
        AudioSource source = o.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = "click" };
        o.AddComponent<T>();
        o.AddComponent<TextMesh>();
        o.AddComponent<ButtonSound>().audioClip = source;
        return o;
    }

    /// <summary>
    /// The camera starts at z = -10, and the camera tests measure its moves from there.
    /// </summary>
    static Transform MainCamera()
    {
        GameObject o = new GameObject("Main Camera");
        o.transform.position = new Vector3(0f, 0f, -10f);
        o.AddComponent<Camera>();
        o.AddComponent<CameraScript>();
        return o.transform;
    }

    /// <summary>
    /// Returns the angle in degrees between two rotations as 2·acos(|dot|). The absolute value is
    /// taken because q and -q are the same rotation, and Min(1) keeps rounding above 1 from making
    /// Acos return NaN. For example, identity against 90° about z gives dot ≈ 0.7071, acos = 45°,
    /// and doubled that is 90°.
    /// </summary>
    static double Angle(Quaternion a, Quaternion b)
    {
        double dot = Enumerable.Range(0, 4).Sum(i => (double)a[i] * b[i]);
        return 2.0 * System.Math.Acos(System.Math.Min(1.0, System.Math.Abs(dot))) * 180.0 / System.Math.PI;
    }

    // The face a die rests on: off it by some fluctuation on each axis, never exactly on it.
    static int RestingFace(Transform die, float fluctuation)
    {
        // Compares the die with the rotation of each face in Settings.d6Vectors. The closest index
        // is the face, counted from 0, so the face value is index + 1.
        double[] angles = Settings.d6Vectors.Select(v => Angle(Quaternion.Euler(v), die.rotation)).ToArray();
        int index = System.Array.IndexOf(angles, angles.Min());
        // Three rotations of at most f each make a turn of at most 3f. With f = 2, for example,
        // the die must rest between 0.1° and 6° off its face.
        Assert.InRange(angles[index], 0.1, 3.0 * fluctuation);
        return index;
    }

    /// <summary>
    /// The file scripts use relative paths, so their files land in a new temporary folder. The
    /// finally restores the old folder even when an assertion throws, so later tests don't run
    /// there.
    /// </summary>
    static void InTemporaryDirectory(System.Action job)
    {
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        try { job(); }
        finally { Directory.SetCurrentDirectory(before); }
    }

    /// <summary>
    /// Compares the straight-line distance with the tolerance and puts both vectors in the failure
    /// message.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f)
    {
        Vector3 d = expected - actual;
        Assert.True(System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) < tolerance, expected + " != " + actual);
    }

    // Dice

    [Fact]
    public void TappingADieRollsItsSetFromItsNumberDownToOne()
    {
        Dice[] dice = DiceSet(6);
        // The die numbered 4 is tapped, so dice 4 down to 1 roll and dice 5 and 6 stay idle. 120
        // frames leave time for the roll to settle.
        Engine.Click(dice[3].gameObject);
        Engine.Frames(120);

        int[] faces = dice.Take(4).Select(d => RestingFace(d.transform, d.diceRotationFluctuation)).ToArray();
        // count[i] must equal the number of rolled dice resting on face index i.
        Assert.Equal(Enumerable.Range(0, 6).Select(i => faces.Count(f => f == i)), RollResaltText.count);
        // Each index is one below its face value, hence the +4 for four dice. For example, indices
        // 0, 2, 5 and 1 give 8 + 4 = 12.
        Assert.Equal(faces.Sum() + 4, RollResaltText.summ);
        // rollsNumber counts one per die rolled.
        Assert.Equal(4f, Statistics.rollsNumber);
        Assert.All(dice.Take(4), d => Assert.Same(face, d.rend.material.mainTexture));
        Assert.All(dice.Skip(4), d => Assert.Same(faded, d.rend.material.mainTexture));
    }

    [Fact]
    public void SortModesHandTheFacesOutLowestFirstThenHighestFirst()
    {
        Dice[] dice = DiceSet(6);
        // order turns both checks into one rule: with +1 each next face may not be lower, with -1
        // it may not be higher.
        foreach ((int mode, int order) in new[] { (1, 1), (2, -1) })
        {
            Dice.isDiceSort = mode;
            Engine.Click(dice[5].gameObject);
            Engine.Frames(120);

            // Reversed, the dice read in the order they roll, from die 6 down to die 1.
            int[] inTurn = dice.Reverse().Select(d => RestingFace(d.transform, d.diceRotationFluctuation)).ToArray();
            Assert.All(inTurn.Zip(inTurn.Skip(1)), pair => Assert.True(order * (pair.Second - pair.First) >= 0));
            // Once the roll ends, no pre-rolled face may be left pending.
            Assert.All(Dice.rollResaltArr, pending => Assert.Equal(0, pending));
        }

        // Dice of four faces, highest first: each die still takes a pending face of its own.
        foreach (Dice die in dice) die.diceEdgesVector = Settings.d6Vectors.Take(4).ToArray();
        // Clearing here makes the statistics cover only this roll, so they can be set against the
        // result tally.
        System.Array.Clear(Statistics.rolls);
        Engine.Click(dice[5].gameObject);
        Engine.Frames(120);
        Assert.Equal(Statistics.rolls, RollResaltText.count);
        Assert.All(Dice.rollResaltArr, pending => Assert.Equal(0, pending));
    }

    [Fact]
    public void ATapWhileARollPassesItsTurnIsIgnored()
    {
        Dice[] dice = DiceSet(6);
        Engine.Click(dice[2].gameObject);
        // This tap lands while the three-dice roll is still running.
        Engine.Click(dice[5].gameObject);
        Engine.Frames(120);

        // The second tap would have made this 6; it stays at 3, and only three faces are tallied.
        Assert.Equal(3, Dice.howManyDiceInThisRoll);
        Assert.Equal(3, RollResaltText.count.Sum());
    }

    [Fact]
    public void TheRollSoundFollowsTheSoundSettingAndIsSilentAtZero()
    {
        Dice die = DiceSet(1)[0];
        AudioSource audio = die.GetComponent<AudioSource>();
        // At zero the click must leave the die silent, even after 60 frames.
        Sound.soundSwitcher = 0;
        Engine.Click(die.gameObject);
        Engine.Frames(60);
        Assert.False(audio.isPlaying);

        Sound.soundSwitcher = 2;
        Engine.Click(die.gameObject);
        // The clip plays at the click itself, before any frame runs.
        Assert.True(audio.isPlaying);
        Assert.Same(die.soundRoll1[0], audio.clip);
    }

    // Artillery dice

    [Fact]
    public void TappingAnArtilleryDieRollsItsSetAndTurnsTheArrowOnce()
    {
        ArtDice[] dice = ArtSet(3, false);
        Transform arrow = Make<ArtRotation>("Arrow").transform;
        // Tapping the second die rolls dice 2 and 1.
        Engine.Click(dice[1].gameObject);
        Engine.Frames(120);

        // The third die took no part, so its alpha is 0.8 while the rolled two stay at 1.
        Assert.Equal(new[] { 1f, 1f, 0.8f }, dice.Select(d => d.rend.material.color.a));
        Assert.Equal(2, RollResaltText.count.Sum());
        // Here summ is each face value, index + 1, times its count.
        Assert.Equal(Enumerable.Range(0, 6).Sum(i => (i + 1) * RollResaltText.count[i]), RollResaltText.summ);
        Quaternion turned = arrow.rotation;
        Assert.True(Angle(Quaternion.identity, turned) > 1.0);
        // The rotation saved after the roll must not change over 60 more frames, so the arrow
        // turns once per roll.
        Engine.Frames(60);
        Assert.Equal(turned, arrow.rotation);
    }

    [Fact]
    public void SortedArtilleryDiceTakeThePreRolledFacesLowestFirst()
    {
        ArtDice[] unsorted = ArtSet(3, false);
        ArtDice[] dice = ArtSet(2, true);
        // The renamed set rolls first, and afterwards its statistics are cleared. The sorted set's
        // tally is then checked alone.
        foreach (ArtDice die in unsorted) die.thisDiceName = "u";
        Engine.Click(unsorted[2].gameObject);
        Engine.Frames(120);
        System.Array.Clear(Statistics.rolls);

        Engine.Click(dice[1].gameObject);
        Engine.Frames(120);

        // Die 2 rolls first, so its face must not be above the face of die 1, which rolls after
        // it.
        int first = RestingFace(dice[1].transform, dice[1].diceRotationFluctuation);
        int second = RestingFace(dice[0].transform, dice[0].diceRotationFluctuation);
        Assert.True(first <= second);
        // Two indices plus 2 give the two face values.
        Assert.Equal(first + second + 2, RollResaltText.summ);
        Assert.Equal(Statistics.rolls, RollResaltText.count);
    }

    // The texts and buttons

    [Fact]
    public void ResultTextCyclesItsViewsAndARollBringsANewQuote()
    {
        TextMesh text = Make<TextMesh>("Result");
        text.gameObject.AddComponent<RollResaltText>();
        Dice die = DiceSet(1)[0];
        // One frame runs Start, which shows a quote.
        Engine.Frames(1);
        Assert.Contains(text.text, Settings.quotes);

        Engine.Click(text.gameObject);
        // With nothing rolled, the breakdown shows faces 6 down to 1, each times a count of zero.
        Assert.Equal("0 = 6*0 + 5*0 + 4*0 + 3*0 + 2*0 + 1*0", text.text);
        Engine.Click(text.gameObject);
        Assert.StartsWith("Averege:", text.text);
        Engine.Click(text.gameObject);
        Assert.StartsWith("Total Score (6..1):", text.text);
        // A fourth tap brings the text back round to a quote.
        Engine.Click(text.gameObject);
        string quote = text.text;
        Assert.Contains(quote, Settings.quotes);

        Engine.Click(die.gameObject);
        Engine.Frames(1);
        Assert.Contains(text.text, Settings.quotes);
        // With the fixed seed, the quote drawn after the roll differs from the one shown before
        // it.
        Assert.NotEqual(quote, text.text);
    }

    [Fact]
    public void StatisticsAveragesTheTalliedFaces()
    {
        Make<Statistics>("Main");
        Dice[] dice = DiceSet(3);
        // No frame runs after the tap, so the tally below is made at the tap itself.
        Engine.Click(dice[2].gameObject);

        Assert.Equal(3, Statistics.rolls.Sum());
        // The average is the sum of face values over the three dice, compared to 4 decimal places.
        Assert.Equal(Enumerable.Range(0, 6).Sum(i => (i + 1) * Statistics.rolls[i]) / 3f, Statistics.average, 4);
    }

    [Fact]
    public void SortButtonLabelFollowsTheModeItCycles()
    {
        TextMesh label = Make<TextMesh>("Sort");
        label.gameObject.AddComponent<Sort>();
        // One frame lets Start write the first label.
        Engine.Frames(1);
        Assert.Equal("Sort ▽", label.text);
        Engine.Click(label.gameObject);
        Assert.Equal("Sort △", label.text);
        Engine.Click(label.gameObject);
        // The second tap brings back the first label.
        Assert.Equal("Sort ▽", label.text);
    }

    [Fact]
    public void SoundButtonMutesAndButtonsPlayOnlyWhenNotMuted()
    {
        GameObject sound = Button<Sound>("Sound");
        GameObject sort = Button<Sort>("Sort");
        Engine.Frames(1);
        // The sound setting starts at 1, and the label shows "Dice".
        Assert.Equal("Dice", sound.GetComponent<TextMesh>().text);

        // The tap on the sound button mutes, and then the sort tap must stay silent, as must the
        // sound button's own click.
        Engine.Click(sound);
        Engine.Click(sort);
        Assert.Equal("Mute", sound.GetComponent<TextMesh>().text);
        Assert.False(sound.GetComponent<AudioSource>().isPlaying);
        Assert.False(sort.GetComponent<AudioSource>().isPlaying);

        Engine.Click(sound);
        Engine.Click(sort);
        Assert.Equal("Dice", sound.GetComponent<TextMesh>().text);
        // Once unmuted, the sort button's click plays again.
        Assert.True(sort.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AnimationSwitchShowsItsStateAndStopsTheBackgroundWhichADragStillTurns()
    {
        SpriteRenderer button = Make<SpriteRenderer>("Animation");
        Sprite[] sprites = { new Sprite { name = "off" }, new Sprite { name = "on" } };
        button.gameObject.AddComponent<AnimationSwitcher>().animationSwitcherButtoneSprites = sprites;
        Transform background = Make<BackgroundRotation>("Background").transform;
        // With animation on, 10 frames must turn the background by more than 0.1° about z.
        Engine.Frames(10);
        Assert.Same(sprites[1], button.sprite);
        Assert.True(background.eulerAngles.z > 0.1f);

        Engine.Click(button.gameObject);
        // The angle taken right after the switch is turned off must hold through the next 10
        // frames.
        float still = background.eulerAngles.z;
        Engine.Frames(10);
        Assert.Same(sprites[0], button.sprite);
        Assert.Equal(still, background.eulerAngles.z);

        // A 10-step drag still turns it by over a degree while animation is off.
        Engine.Drag(background.gameObject, 10);
        Assert.True(background.eulerAngles.z > still + 1f);
        // Turns the animation back on.
        Engine.Click(button.gameObject);
    }

    [Fact]
    public void BackgroundSpritesCycleAndWrapRound()
    {
        SpriteRenderer background = Make<SpriteRenderer>("Background");
        BackGroundChanger changer = background.gameObject.AddComponent<BackGroundChanger>();
        changer.BackgroundArray = new[] { new Sprite(), new Sprite(), new Sprite() };
        // Each tap moves to the next sprite; after the last it wraps back to index 0.
        foreach (int expected in new[] { 1, 2, 0 })
        {
            Engine.Click(background.gameObject);
            Assert.Same(changer.BackgroundArray[expected], background.sprite);
        }
    }

    [Fact]
    public void DiceSetChoiceSpinsTheSelectedSetAndTurnsTheOthers()
    {
        ChangeMaterial red = Make<ChangeMaterial>("RedBox");
        red.material = new Material();
        red.setName = "RedBox";
        red.isThisDefoultMaterial = true;
        ChangeMaterial blue = Make<ChangeMaterial>("BlueBox");
        blue.material = new Material();
        blue.setName = "BlueBox";
        // The default set puts its material on Main and spins, while the other set is turned to
        // 180° about z.
        Engine.Frames(30);
        Assert.Same(red.material, Main.material);
        Assert.True(Angle(Quaternion.identity, red.transform.rotation) > 10.0);
        Assert.True(Angle(Quaternion.Euler(0f, 0f, 180f), blue.transform.rotation) < 0.5);

        // Choosing blue swaps the roles: blue's material and name go to Main, and red is turned to
        // 180°.
        Engine.Click(blue.gameObject);
        Engine.Frames(30);
        Assert.Same(blue.material, Main.material);
        Assert.Equal("BlueBox", Main.actualSetName);
        Assert.True(Angle(Quaternion.Euler(0f, 0f, 180f), red.transform.rotation) < 0.5);
        Quaternion spinning = blue.transform.rotation;
        Engine.Frames(5);
        // More than 5° in 5 frames shows the chosen set keeps spinning.
        Assert.True(Angle(spinning, blue.transform.rotation) > 5.0);
    }

    // The camera

    [Fact]
    public void SettingsButtonsMoveTheCameraThereAndBack()
    {
        Transform camera = MainCamera();
        Make<SettingsButton>("ToSettings").moveTo = SettingsButton.ComponentType.Settings;
        Make<SettingsButton>("ToMain").moveTo = SettingsButton.ComponentType.MainScreen;
        // 60 frames let the scene settle before the first tap.
        Engine.Frames(60);

        Engine.Click(Engine.Find("ToSettings"));
        Engine.Frames(30);
        // Exact equality means the camera reaches its end point within 30 frames, not just near
        // it.
        Assert.Equal(new Vector3(10f, 0f, -10f), camera.position);
        Engine.Click(Engine.Find("ToMain"));
        Engine.Frames(30);
        Assert.Equal(new Vector3(0f, 0f, -10f), camera.position);
    }

    [Fact]
    public void CameraSizeFollowsTheScreenRatio()
    {
        // Each height pins one expected orthographic size, checked to 4 decimal places.
        foreach ((int height, float size) in new[] { (2340, 3.9f), (1920, 3.15f) })
        {
            // Resetting inside the loop gives each height a new camera.
            Engine.Reset();
            Screen.height = height;
            Camera camera = MainCamera().GetComponent<Camera>();
            Engine.Frames(1);
            Assert.Equal(size, camera.orthographicSize, 4);
        }
    }

    [Fact]
    public void SceneSwitchMovesCameraAndArtilleryOutThenClears()
    {
        Transform camera = MainCamera();
        Transform artillery = Make<Artillary>("Artillery").transform;
        GameObject exit = Make<SwitchScene>("Exit").gameObject;
        Engine.Frames(60);
        float cameraZ = camera.position.z, artilleryZ = artillery.position.z;

        Engine.Click(exit);
        Engine.Frames(10);
        // The switch flag is set and both objects have moved well back in z.
        Assert.True(SwitchScene.sceneSwitch);
        Assert.True(camera.position.z < cameraZ - 10f);
        Assert.True(artillery.position.z < artilleryZ - 10f);
        Engine.Frames(120);
        // The flag clears once the move is done.
        Assert.False(SwitchScene.sceneSwitch);
        // One move each: 49 steps of 0.1 + 4i.
        Assert.Equal(cameraZ - 4904.9f, camera.position.z, 0.5f);
        Assert.Equal(artilleryZ - 4904.9f, artillery.position.z, 0.5f);
    }

    // Frame rate

    [Fact]
    public void FrameRateStaysAt60WhileTheCountersRunThenDrops()
    {
        Make<Main>("Main");
        // With the counter at 2, the rate holds at 60 for two frames, then drops to 24.
        Main.frameRateIterator = 2;
        Engine.Frames(2);
        Assert.Equal(60, Application.targetFrameRate);
        Engine.Frames(1);
        Assert.Equal(24, Application.targetFrameRate);

        Make<ChangeFrameRate>("Rate");
        // Each frame takes one from time while the rate is at 60. Two frames after time reaches 1,
        // the rate falls to 30.
        ChangeFrameRate.time = 2;
        Engine.Frames(1);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1, ChangeFrameRate.time);
        Engine.Frames(2);
        Assert.Equal(30, Application.targetFrameRate);
    }

    // Files

    [Fact]
    public void CreateFileCreatesWritesAppendsAndReadsOneFile()
    {
        StringWriter output = new StringWriter();
        TextWriter console = System.Console.Out;
        // The script prints what it reads to the console, so output is captured and the old writer
        // is put back in the finally.
        System.Console.SetOut(output);
        try
        {
            InTemporaryDirectory(() =>
            {
                Engine.Click(Make<CreateFile>("File").gameObject);
                // The tap creates exactly one file, and it sits in the temporary folder.
                Assert.Equal(new[] { "my file.txt" }, Directory.GetFiles(".").Select(Path.GetFileName));
                Engine.Press(2);
                Engine.Press(0);
                Engine.Press(1);
            });
        }
        finally { System.Console.SetOut(console); }
        // After the three key presses, the output holds both lines, in the order they were
        // written.
        Assert.Contains("Первая запись\nВторая запись\n", output.ToString());
    }

    [Fact]
    public void XmlSaveWritesFourNumberedTracks() => InTemporaryDirectory(() =>
    {
        Engine.Click(Make<XMLSave>("Save").gameObject);
        // The file is read back from the current folder, which is the temporary one.
        XDocument document = XDocument.Load("Dices.xml");
        // The root's track elements must carry ids 1 to 4, in order.
        Assert.Equal(new[] { "1", "2", "3", "4" }, document.Root.Elements("track").Select(t => (string)t.Attribute("id")));
    });

    // Small helpers and demos

    [Fact]
    public void DragPutsTheObjectOnItsPoint()
    {
        Drag drag = Make<Drag>("Drag");
        drag.xyz = new Vector3(3f, 4f, 0f);
        Engine.Click(drag.gameObject);
        // A single tap puts the object exactly on xyz.
        Assert.Equal(drag.xyz, drag.transform.position);
    }

    [Fact]
    public void EditorGridSnapsXAndYToItsCells()
    {
        EditorGrid grid = Make<EditorGrid>("Grid");
        grid.transform.position = new Vector3(0.137f, 0.262f, 0.5f);
        Engine.Frames(1);
        // 0.137 → 0.15 and 0.262 → 0.25 fit rounding to the nearest 0.05, and z stays as it was.
        Near(new Vector3(0.15f, 0.25f, 0.5f), grid.transform.position, 1e-5f);
    }

    [Fact]
    public void PlayerFollowsTheAxesAndOnAndroidTheTilt()
    {
        Rigidbody body = Make<Rigidbody>("Player");
        body.gameObject.AddComponent<PlayerController>().speed = 100f;
        // Off Android, the horizontal axis moves the body along x and leaves z at 0.
        Input.SetAxis("Horizontal", 1f);
        Engine.Frames(60);
        Assert.True(body.transform.position.x > 0.5f);
        Assert.Equal(0f, body.transform.position.z);

        Engine.Reset();
        body = Make<Rigidbody>("Player");
        body.gameObject.AddComponent<PlayerController>().speed = 100f;
        Input.SetAxis("Horizontal", 1f);
        // On Android the same axis leaves x at 0, and the tilt's y moves the body along z.
        Application.platform = RuntimePlatform.Android;
        Input.acceleration = new Vector3(0f, 1f, 0f);
        Engine.Frames(60);
        Assert.Equal(0f, body.transform.position.x);
        Assert.True(body.transform.position.z > 0.5f);
    }

    [Fact]
    public void BasicsCubesGoOutAndBackAndTheSequencePlaysOnOneTimeline()
    {
        Basics basics = Make<Basics>("Basics");
        basics.cubeA = new GameObject("CubeA").transform;
        basics.cubeB = new GameObject("CubeB").transform;
        Transform target = new GameObject("Target").transform;
        Make<Sequences>("Sequences").target = target;
        // The tweens, made at Start, play from the next frame on.
        Engine.Frames(61);
        Near(new Vector3(-2f, 2f, 0f), basics.cubeA.position);
        Near(new Vector3(-2f, 2f, 0f), basics.cubeB.position);
        Near(new Vector3(2f, 2f, 0f), target.position);
        Near(new Vector3(1f, 1f, 1f), target.localScale);

        // The next 60 frames bring the cubes back to the origin. The target moves on, flattens to
        // 0.2 in y and turns 135° about y.
        Engine.Frames(60);
        Near(new Vector3(), basics.cubeA.position);
        Near(new Vector3(), basics.cubeB.position);
        Near(new Vector3(4f, 2f, 0f), target.position);
        Near(new Vector3(1f, 0.2f, 1f), target.localScale);
        Assert.True(Angle(Quaternion.Euler(0f, 135f, 0f), target.rotation) < 0.5);
    }

    [Fact]
    public void ScatterTurnsOverItsFramesOnceTheDiesFlagIsOn()
    {
        Dice die = DiceSet(1)[0];
        // The script lowers the die's flag within one frame, taking it as the signal to start.
        die.isAnimationEnds = true;
        Rotation scatter = Make<Rotation>("Scatter");
        scatter.dice = die.gameObject;
        Engine.Frames(1);
        Assert.False(die.isAnimationEnds);

        Quaternion[] seen = Enumerable.Range(0, 20).Select(_ =>
        {
            Engine.Frame();
            return scatter.transform.rotation;
        }).ToArray();
        // The object turns during the first frames and then holds still over frames 10 to 19.
        Assert.True(Angle(seen[0], seen[10]) > 1.0);
        Assert.Equal(seen[10], seen[19]);
    }
}
