// The game's two scenes, built from the scripts in src/ as the engine builds them from scene files:
// 0 is the menu, 1 the level. Art is left out: each GUI element gets a blank placeholder texture.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the game's objects in code each time the engine's loader calls Load: scene 0 gets the
/// menu, and any other index gets the level with its player, camera, buttons, track generator and
/// trigger boxes. GUI objects sit at viewport x and y through their transform, so a y outside 0 to
/// 1 (such as -1 or -5) keeps a button off screen until a script moves it. Every GameObject joins
/// Engine.scene as it is constructed, which is why the track pieces are taken out again at once.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The level loop below places one coin and one checkpoint trigger for each of these levels.
    /// </summary>
    public const int Levels = 45;

    /// <summary>The loader handed to the engine.</summary>
    public static void Load(int scene)
    {
        Console.WriteLine("scene " + scene + " loaded");
        if (scene == 0)
            Menu();
        else
            Level();
    }

    private static void Menu()
    {
        new GameObject("menu").AddComponent<setingUp>();
        Label("lvlTxt", 0.5f, 0.7f);
        // A y of -1 puts these buttons below the viewport, so Program.OnScreen reports them hidden
        // and Program.Click refuses them.
        Button("btn", 0.5f, -1).AddComponent<starter>();
        Button("resetB", 0.7f, -1).AddComponent<resetProg>();
        Button("sound", 0.3f, -1).AddComponent<soundBtn>();
        PauseScreen("quiter", -1).AddComponent<quiter>();
        Fader();
    }

    private static void Level()
    {
        // The MainCamera tag is what Camera.main searches for; Program.Show reads the background
        // colour through it.
        var camera = new GameObject("camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // Program.Tap and Program.Show look the player up by this exact name.
        var model = new GameObject("model1");
        model.AddComponent<CharacterController>();
        var animation = model.AddComponent<Animation>();
        foreach (var clip in new[] { "stoj", "trk", "skok" })
            animation.states.Add(new AnimationState { name = clip });
        var player = model.AddComponent<kontroler>();
        player.igrac = 1;
        // Label returns the GUIText component itself, so the player script holds the text it
        // writes to.
        player.koini = Label("koini", 0.1f, 0.95f);
        player.lvl = Label("lvl", 0.6f, 0.95f);
        player.parti = new GameObject("parti");
        player.parti.AddComponent<ParticleSystem>();
        player.soundSteps = model.AddComponent<AudioSource>();
        player.soundJump = model.AddComponent<AudioSource>();
        player.soundCP = model.AddComponent<AudioSource>();
        player.soundGO = model.AddComponent<AudioSource>();
        camera.AddComponent<follower>().target = model.transform;
        new GameObject("tabla");
        Button("instruction", 0.5f, 0.5f).AddComponent<instructions>();
        Button("starter", 0.5f, 0.2f).AddComponent<starter2>();
        Button("starterSlow", 0.2f, 0.2f).AddComponent<starter2>();
        Button("skipLvl", 0.8f, 0.2f).AddComponent<starter2>();
        PauseScreen("unpause", 0.95f).AddComponent<unpause>();
        Fader();
        new GameObject("reklama").AddComponent<reklama>();

        // The track: 50 slots of 20 hold the levels, 22 long each; the finish is at z 1000.
        var track = new GameObject("track").AddComponent<generisanje>();
        track.dodavanje = 50;
        // Each public GameObject field of generisanje gets a piece named after that field, and
        // only the field named elementFinalni gets the finish piece.
        foreach (var field in typeof(generisanje).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(track, Piece(field.Name, field.Name == "elementFinalni"));
        string[] markers = { "jump", "right", "left", "jumpright", "jumpleft" };
        // The five markers land at z 5, 8, 11, 14 and 17, each named and tagged after itself.
        for (int i = 0; i < markers.Length; i++)
            Trigger(markers[i], markers[i], 5 + 3 * i, 1, new Vector3(4, 2, 1));
        for (int level = 1; level <= Levels; level++)
        {
            // Level 1 puts its coin at z 2 and its checkpoint, named "1", at z 19; level 45 puts
            // them at z 970 and 987.
            Trigger("coin", "coin", (level - 1) * 22 + 2, 0.7f, new Vector3(0.5f, 0.5f, 0.5f));
            Trigger(level.ToString(), "cp", level * 22 - 3, 1, new Vector3(4, 2, 1));
        }
    }

    /// <summary>A track piece kept out of the scene, as a prefab is: a floor with its top at y 0.27, or the finish.</summary>
    private static GameObject Piece(string name, bool finish)
    {
        var piece = new GameObject(name) { tag = finish ? "finale" : "Untagged" };
        // The constructor has just added the piece to the scene; left there, it would sit at the
        // origin as a solid box for CharacterController.Move and could be found by name.
        Engine.scene.Remove(piece);
        var box = piece.AddComponent<BoxCollider>();
        box.size = new Vector3(4, finish ? 4 : 0.54f, 20);
        box.isTrigger = finish;
        return piece;
    }

    private static void Trigger(string name, string tag, float z, float y, Vector3 size)
    {
        var trigger = new GameObject(name) { tag = tag };
        trigger.transform.position = new Vector3(0, y, z);
        var box = trigger.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = true;
        // The Renderer's material starts white, and Program.Show lists a marker or checkpoint only
        // once its colour is no longer white.
        trigger.AddComponent<Renderer>();
    }

    private static GUIText Label(string name, float x, float y)
    {
        var label = new GameObject(name);
        label.transform.position = new Vector3(x, y, 0);
        var text = label.AddComponent<GUIText>();
        text.fontSize = 40;
        label.AddComponent<resize2>();
        return text;
    }

    private static GameObject Gui(string name, float x, float y)
    {
        var gui = new GameObject(name);
        gui.transform.position = new Vector3(x, y, 0);
        var texture = gui.AddComponent<GUITexture>();
        texture.texture = new Texture { name = "blank", height = 64 };
        // An inset of -32, -32 with size 64 centres the 64-pixel placeholder on the element's
        // position.
        texture.pixelInset = new Rect(-32, -32, 64, 64);
        return gui;
    }

    private static GameObject Button(string name, float x, float y)
    {
        var button = Gui(name, x, y);
        button.AddComponent<resize>();
        return button;
    }

    /// <summary>The pause button, and the pause screen below the view holding `continue` and one more button.</summary>
    private static GameObject PauseScreen(string secondButton, float pauseButtonY)
    {
        // The menu passes -1, which hides its pause button, and the level passes 0.95.
        Button("pauseTaster", 0.9f, pauseButtonY).AddComponent<pauser>();
        var screen = Gui("pauseScreen", 0.5f, -5);
        // At y -5 the whole pause screen is below the view.
        screen.transform.position = new Vector3(0.5f, -5, 50);
        var resume = Button("continue", 0.5f, -4.8f);
        resume.AddComponent<@continue>();
        // Setting the parent keeps the world position, so continue is held 0.2 above the screen
        // and the second button 0.2 below; moving the screen to y 0.5 would put them at 0.7 and
        // 0.3.
        resume.transform.parent = screen.transform;
        var second = Button(secondButton, 0.5f, -5.2f);
        second.transform.parent = screen.transform;
        return second;
    }

    private static void Fader()
    {
        var fader = Gui("fader", 0.5f, 0.5f);
        // The fader starts half-transparent black, and Program.Show prints its alpha while it is
        // above 0.
        fader.GetComponent<GUITexture>().color = new Color(0, 0, 0, 0.5f);
        fader.AddComponent<fader>();
        fader.AddComponent<fullscreen>();
    }
}
