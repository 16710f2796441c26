// Plays the game through the example's scenes: one test for each thing a player does, then the rules
// that those rest on. The game keeps state in static fields, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins with Launch, which clears saved progress and the static game fields before
/// loading a scene, so a test never sees what the test before it left behind.
/// </summary>
public class GameTests
{
    /// <summary>A fresh launch into the scene, saved progress only if given.</summary>
    private static void Launch(int scene, int level = 0, int diamonds = 50, int width = 720)
    {
        // Removing the prefs file empties saved progress, so Launch(0) reaches the menu with
        // nothing stored and the game's own defaults apply: level 1 and 50 diamonds, as the menu
        // test checks.
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        if (level > 0)
        {
            // Progress is written before Engine.Start so the scene can read it as it loads; the
            // diamonds default of 50 is used only when a level is given.
            PlayerPrefs.SetInt("lvl", level);
            PlayerPrefs.SetInt("diamonds", diamonds);
        }
        // These fields are static and outlive a scene, so they are reset by hand: sound on, the ad
        // counter at zero for the ad test to count falls from, and the position at the origin.
        ManagerPlatformer.zvuk = true;
        ManagerPlatformer.brojacReklama = 0;
        ManagerPlatformer.pozicija = Vector3.zero;
        // The height is width * 16 / 9 in integer arithmetic: 720 gives 1280, and 1080 gives 1920,
        // which the fader's full-screen inset in ScreenFittingAndFades relies on.
        Screen.SetResolution(width, width * 16 / 9, true);
        Engine.Start(Scenes.Load, scene);
    }

    private static Vector3 At(string name) => GameObject.Find(name).transform.position;

    private static kontroler Player => GameObject.Find("model1").GetComponent<kontroler>();

    private static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;

    private static Color Colour(GameObject marked) => marked.GetComponent<Renderer>().material.color;

    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01);
        Assert.Equal(expected.y, actual.y, 0.01);
        Assert.Equal(expected.z, actual.z, 0.01);
    }

    /// <summary>
    /// Program.Click returns false when the object cannot be clicked, and this turns that into a
    /// failure that names it; tests that expect a button to be gone call Program.Click directly
    /// instead.
    /// </summary>
    private static void Click(string name) => Assert.True(Program.Click(name), name + " is not on screen");

    private static void RunPast(float z)
    {
        // The 3000-frame cap ends the loop if the player never reaches z, for example after
        // falling or stopping, so the test fails on its asserts rather than hanging.
        for (int frame = 0; frame < 3000 && At("model1").z < z; frame++)
            Engine.Frame();
    }

    /// <summary>Starts running on level 1, turns off the track at the `right` marker and waits out the restart.</summary>
    private static void Fall()
    {
        Click("starter");
        RunPast(8);
        Program.Tap();
        // The 2.5 seconds match FallRestartsTheLevel: 0.9 s to drop below y 0, then 1.6 s more
        // until the level is laid out again.
        Engine.Run(2.5f);
    }

    [Fact]
    public void MenuOpensWithSavedProgressAndSlidesTheButtonsIn()
    {
        Launch(0);
        Engine.Run(0.9f);
        Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
        Assert.Equal(50, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal("Level 1", Text("lvlTxt"));
        // At 0.9 s the play button has not slid in yet and cannot be clicked; by 2.9 s it rests at
        // (0.5, 0.4, 1).
        Assert.False(Program.Click("btn"));
        Engine.Run(2);
        Near(new Vector3(0.5f, 0.4f, 1), At("btn"));
        Assert.All(new[] { "resetB", "sound", "pauseTaster" }, name => Assert.True(Program.OnScreen(GameObject.Find(name))));
    }

    [Fact]
    public void PlayFadesAndLoadsTheLevel()
    {
        Launch(0);
        Engine.Run(3);
        Click("btn");
        Engine.Run(0.6f);
        // At 0.6 s the fade is half dark but the menu is still loaded; the level loads only in the
        // next 0.5 s, after the fade.
        Assert.Equal(0.5f, GameObject.Find("fader").GetComponent<GUITexture>().color.a);
        Assert.Equal(0, Engine.loadedLevel);
        Engine.Run(0.5f);
        Assert.Equal(1, Engine.loadedLevel);
    }

    [Fact]
    public void ResetSavesLevelOneKeepsDiamondsAndLoadsTheLevel()
    {
        Launch(0, level: 5, diamonds: 70);
        Engine.Run(3);
        Click("resetB");
        // Reset writes level 1 at once but leaves the 70 diamonds; the player then starts at z -1,
        // the level 1 start.
        Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
        Assert.Equal(70, PlayerPrefs.GetInt("diamonds"));
        Engine.Run(1.1f);
        Assert.Equal(1, Engine.loadedLevel);
        Assert.Equal(-1, At("model1").z, 0.01);
    }

    [Fact]
    public void SoundButtonTogglesVolumeFlagAndIcon()
    {
        Launch(0);
        Engine.Run(3);
        var icon = GameObject.Find("sound").GetComponent<GUITexture>();
        Assert.Equal("sound_on", icon.texture.name);
        Click("sound");
        Assert.Equal((0f, false, "sound_off"), (AudioListener.volume, ManagerPlatformer.zvuk, icon.texture.name));
        Click("sound");
        Assert.Equal((1f, true, "sound_on"), (AudioListener.volume, ManagerPlatformer.zvuk, icon.texture.name));
    }

    [Fact]
    public void PauseShowsThePauseScreenMutesAndFreezesTime()
    {
        Launch(0);
        Engine.Run(3);
        Click("pauseTaster");
        // The pause screen sits at y 0.5 while shown and goes back to y -5 on continue.
        Assert.Equal(0.5f, At("pauseScreen").y);
        Assert.True(Program.OnScreen(GameObject.Find("continue")));
        Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
        float time = Time.time;
        Engine.Run(1);
        // With timeScale at 0, a whole second of frames leaves Time.time unchanged.
        Assert.Equal(time, Time.time);
    }

    [Fact]
    public void ContinueTakesThePauseScreenAwayAndUnmutesOnlyWithSoundOn()
    {
        Launch(0);
        Engine.Run(3);
        Click("pauseTaster");
        Click("continue");
        Assert.Equal(-5f, At("pauseScreen").y);
        Assert.Equal((1f, 1f, 0.02f), (AudioListener.volume, Time.timeScale, Time.fixedDeltaTime));
        // Turning sound off before pausing means continue must leave the volume at 0, because
        // unmuting depends on ManagerPlatformer.zvuk.
        Click("sound");
        Click("pauseTaster");
        Click("continue");
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void BackToMenuRestoresTimeThenUnmutesAndLoadsTheMenu()
    {
        Launch(1);
        Engine.Run(0.1f);
        Click("pauseTaster");
        Click("unpause");
        // Back to menu restores time at once but keeps the sound muted until the menu has loaded:
        // at 1.9 s level 1 is still loaded, and by 2.1 s the menu is loaded with volume 1.
        Assert.Equal((1f, 0f), (Time.timeScale, AudioListener.volume));
        Engine.Run(1.9f);
        Assert.Equal(1, Engine.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal((0, 1f), (Engine.loadedLevel, AudioListener.volume));
    }

    [Fact]
    public void QuitClosesTheGame()
    {
        Launch(0);
        Engine.Run(3);
        Click("pauseTaster");
        Click("quiter");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelOpensAtTheSavedLevel()
    {
        Launch(1, level: 37, diamonds: 150);
        Engine.Run(0.1f);
        // The start z here is (level - 1) * 22 - 1: level 37 gives 791, level 1 gives -1 and level
        // 2 gives 21, as other tests expect.
        Near(new Vector3(0, 1.27f, 36 * 22 - 1), At("model1"));
        Assert.Equal(0, GameObject.Find("model1").transform.rotation.eulerAngles.y);
        Assert.Equal(("150", "Level:37"), (Text("koini"), Text("lvl")));
        Assert.Equal(50, At("tabla").y);
        // With 150 diamonds the slow run (100) is offered at y 0.2, while the skip button (1000)
        // stays off screen at y 50.
        Assert.Equal((0.2f, 50f), (At("starterSlow").y, At("skipLvl").y));
        Assert.Null(GameObject.Find("instruction"));
        // Level 37 leaves remainder 2 when divided by 7, the same as levels 2 and 30, so it gets
        // the same colour.
        Assert.Equal(new Color(1f, 0.7f, 0.7f, 1f), Camera.main.backgroundColor);
        Assert.Equal(4, Camera.main.GetComponent<follower>().visina);
    }

    [Fact]
    public void InstructionsSlideAway()
    {
        Launch(1);
        Engine.Run(0.1f);
        Click("instruction");
        Engine.Run(1.1f);
        Near(new Vector3(3, 0.5f, 30), At("instruction"));
        // Once the instructions have slid to (3, 0.5, 30) they can no longer be clicked.
        Assert.False(Program.Click("instruction"));
    }

    [Fact]
    public void StarterTakesTheButtonsAwayAndRunsAfterASecond()
    {
        Launch(1);
        Engine.Run(0.1f);
        float cameraZ = Camera.main.transform.position.z;
        Click("starter");
        Assert.All(new[] { "starter", "starterSlow", "skipLvl" }, name => Assert.Equal(-50, At(name).y));
        Engine.Run(0.9f);
        Assert.Equal(-1, At("model1").z, 0.01);
        Engine.Run(1);
        Assert.True(At("model1").z > 2);
        // The speed on level 1 is 4.02; after a checkpoint moves the player to level 2 it is 4.04,
        // and the slow run on level 1 gives 2.02.
        Assert.Equal(4.02f, Player.speed);
        Assert.True(Player.GetComponent<Animation>().IsPlaying("trk"));
        Assert.True(Player.soundSteps.isPlaying);
        Assert.NotEqual(cameraZ, Camera.main.transform.position.z);
    }

    [Fact]
    public void SlowRunCostsAHundredDiamonds()
    {
        Launch(1, level: 1, diamonds: 150);
        Engine.Run(0.1f);
        Click("starterSlow");
        Engine.Run(1.1f);
        Assert.Equal(2.02f, Player.speed);
        // 150 - 100 leaves 50, and the on-screen count shows the same value that was saved.
        Assert.Equal((50, "50"), (PlayerPrefs.GetInt("diamonds"), Text("koini")));
    }

    [Fact]
    public void SkipLevelCostsAThousandDiamondsAndMovesToTheNextLevel()
    {
        Launch(1, level: 1, diamonds: 1500);
        Engine.Run(0.1f);
        Click("skipLvl");
        // 1500 - 1000 leaves 500, and the level moves from 1 to 2, so the player is placed at z
        // 21, the level 2 start.
        Assert.Equal((500, 2), (PlayerPrefs.GetInt("diamonds"), PlayerPrefs.GetInt("lvl")));
        Assert.Equal(("500", "Level:2"), (Text("koini"), Text("lvl")));
        Assert.Equal(21, At("model1").z, 0.01);
        Assert.Equal(new Color(1f, 0.7f, 0.7f, 1f), Camera.main.backgroundColor);
        // After the skip only 500 diamonds remain, and the skip button can no longer be clicked.
        Assert.False(Program.Click("skipLvl"));
    }

    [Fact]
    public void TapAtAJumpMarkerJumpsAndMarksIt()
    {
        Launch(1);
        Click("starter");
        RunPast(5);
        // The player runs at y 1.27; a jump at the marker lifts it above 1.8 within 0.2 s and
        // turns the marker green.
        Assert.Equal(1.27f, At("model1").y, 0.01);
        Program.Tap();
        Engine.Run(0.2f);
        Assert.True(At("model1").y > 1.8f);
        Assert.Equal(Color.green, Colour(GameObject.Find("jump")));

        // A yaw read back a hair under a whole angle turns to the whole angle, and a jump facing 180 keeps the run.
        RunPast(At("right").z);
        var model = Player.transform;
        model.rotation = new Quaternion { eulerAngles = new Vector3(0, 359.9999f, 0) };
        Program.Tap();
        Engine.Run(0.05f);
        // The checks compare exactly against 90 and then 180, so both quarter turns taken at the
        // right marker must leave no fraction from the starting 359.9999.
        Assert.Equal(90f, model.rotation.eulerAngles.y);
        Program.Tap();
        Engine.Run(0.05f);
        Assert.Equal(180f, model.rotation.eulerAngles.y);
        // Moving the jump marker onto the player puts it under the player on the next frame, so
        // the following tap is read as a jump while facing 180.
        GameObject.Find("jump").transform.position = model.position;
        Engine.Run(0.05f);
        float z = model.position.z;
        Program.Tap();
        Engine.Run(0.2f);
        Assert.True(model.position.z > z);
    }

    [Fact]
    public void CoinAddsDiamondsAndFliesUp()
    {
        Launch(1);
        Click("starter");
        RunPast(2.5f);
        // Starting from 50, the first coin on level 1 is reached before z 2.5 and adds one
        // diamond.
        Assert.Equal("51", Text("koini"));
        var coin = GameObject.FindGameObjectsWithTag("coin")[0];
        Engine.Run(1);
        // One second after it was collected, the coin has risen to y 10.
        Assert.Equal(10, coin.transform.position.y, 0.01);
        Player.collectCoin(coin);
        Engine.Run(0.6f);
        Assert.Equal(4, coin.transform.position.y, 0.01);
    }

    [Fact]
    public void CheckpointSavesTheNextLevel()
    {
        Launch(1);
        Click("starter");
        RunPast(19);
        Engine.Run(0.3f);
        Assert.Equal(2, PlayerPrefs.GetInt("lvl"));
        Assert.Equal("Level:2", Text("lvl"));
        // Reaching the checkpoint marker "1" colours it cyan and saves level 2 within 0.3 s of
        // passing z 19.
        Assert.Equal(Color.cyan, Colour(GameObject.Find("1")));
        Assert.True(Player.parti.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Player.soundCP.isPlaying);
        Assert.Equal(new Color(1f, 0.7f, 0.7f, 1f), Camera.main.backgroundColor);
        Assert.Equal(4.04f, Player.speed);
    }

    [Fact]
    public void FinishStopsThePlayerAndLoadsTheMenu()
    {
        Launch(1, level: 46);
        Click("starter");
        Engine.Run(1.5f);
        float z = At("model1").z;
        // On level 46 the camera has stopped following 1.5 s after the start, the player stands
        // still from then on, and the menu is loaded by 3.3 s.
        Assert.False(Camera.main.GetComponent<follower>().aktivan1);
        Engine.Run(0.5f);
        Assert.Equal(z, At("model1").z);
        Engine.Run(1.3f);
        Assert.Equal(0, Engine.loadedLevel);
    }

    [Fact]
    public void FallRestartsTheLevel()
    {
        Launch(1);
        Click("starter");
        RunPast(8);
        Program.Tap();
        Engine.Run(0.9f);
        Assert.True(At("model1").y < 0);
        // The fall keeps the one coin collected before it, so the saved count is 51, not 50.
        Assert.Equal(51, PlayerPrefs.GetInt("diamonds"));
        Assert.True(Player.soundGO.isPlaying);
        Engine.Run(1.6f);
        Assert.Equal(1, At("tabla").y);
        Assert.True(At("tabla").x > 2);
        // After the restart, every marker is white again, the coin is back at y 0.7, and the
        // player stands at the level start facing yaw 0.
        Assert.All(new[] { "jump", "right", "left", "jumpright", "jumpleft", "cp" }.SelectMany(GameObject.FindGameObjectsWithTag), marker => Assert.Equal(Color.white, Colour(marker)));
        Assert.Equal(0.7f, GameObject.FindGameObjectsWithTag("coin")[0].transform.position.y);
        Assert.Equal(0.2f, At("starter").y);
        Near(new Vector3(0, 1.27f, -1), At("model1"));
        Assert.Equal(0, GameObject.Find("model1").transform.rotation.eulerAngles.y);
        Click("starter");
        Engine.Run(1.5f);
        Assert.True(At("model1").z > 0);
    }

    [Fact]
    public void TrackLaysStartRandomAndEmptyPiecesThenTheFinish()
    {
        Launch(1);
        var track = GameObject.Find("track").GetComponent<generisanje>();
        // With dodavanje set to 6, the first frame fills slots 0 to 6 at 20 units each: the start
        // piece, random pieces at odd slots, empty pieces at even slots, the finish at slot 6, and
        // nothing at slot 7.
        track.dodavanje = 6;
        Engine.Frame();
        string Slot(int slot) => string.Join(",", Engine.scene.Where(g => g.name.StartsWith("element") && g.transform.position.z == slot * 20).Select(g => g.name));
        Assert.Equal("elementStart", Slot(0));
        Assert.All(new[] { 1, 3, 5 }.Select(Slot), name => Assert.Matches("^element([1-9]|1[0-9])$", name));
        Assert.Equal(("elementPrazan", "elementPrazan", "elementFinalni", ""), (Slot(2), Slot(4), Slot(6), Slot(7)));
        // A second generateLevels call begins at slot 7 and ends with a new finish at slot 12,
        // while the finish at slot 6 stays where it is.
        track.generateLevels();
        Assert.All(new[] { 7, 9, 11 }.Select(Slot), name => Assert.Matches("^element([1-9]|1[0-9])$", name));
        Assert.Equal(("elementFinalni", "elementPrazan", "elementPrazan", "elementFinalni", ""), (Slot(6), Slot(8), Slot(10), Slot(12), Slot(13)));
    }

    [Fact]
    public void ScreenFittingAndFades()
    {
        Launch(0, width: 1080);
        Engine.Frame();
        var fader = GameObject.Find("fader").GetComponent<GUITexture>();
        // At 1080 by 1920 the fader inset is centred, at minus half the width and minus half the
        // height; the button inset is 96 px and the text font size is 60.
        Assert.Equal(new Rect(-540, -960, 1080, 1920), fader.pixelInset);
        Assert.Equal(new Rect(-48, -48, 96, 96), GameObject.Find("btn").GetComponent<GUITexture>().pixelInset);
        Assert.Equal(60, GameObject.Find("lvlTxt").GetComponent<GUIText>().fontSize);
        Assert.Equal(0.48f, fader.color.a, 0.001);
        Engine.Run(0.4f);
        Assert.Equal(0, fader.color.a);
        // Setting pali brings the fade back: alpha is 0.24 after 0.2 s and stops at 0.5.
        GameObject.Find("fader").GetComponent<fader>().pali = true;
        Engine.Run(0.2f);
        Assert.Equal(0.24f, fader.color.a, 0.001);
        Engine.Run(0.4f);
        Assert.Equal(0.5f, fader.color.a);
    }

    [Fact]
    public void SavedProgressIsReadFromTheLevelKeyAndOverwrittenByACheckpoint()
    {
        Launch(0);
        PlayerPrefs.SetInt("lvl", 9);
        // dajStanje reads the won level from the "lvl" key, 9 here; osvojioNivo(3) then sets the
        // level to 4 and saves it over the 9.
        ManagerPlatformer.dajStanje();
        Assert.Equal((9, 0), (ManagerPlatformer.nivoOsvojen, ManagerPlatformer.coinsCollected));
        ManagerPlatformer.osvojioNivo(3);
        Assert.Equal((4, 4), (ManagerPlatformer.nivoOsvojen, PlayerPrefs.GetInt("lvl")));
    }

    [Fact]
    public void CameraColourIsGreyFrom21To29AndOtherwiseByRemainderOfSeven()
    {
        Launch(1);
        Engine.Frame();
        var colours = new[] { 20, 21, 29, 30 }.Select(level =>
        {
            ManagerPlatformer.nivoOsvojen = level;
            Camera.main.GetComponent<follower>().promeniBoju();
            return Camera.main.backgroundColor;
        });
        // Level 20 leaves remainder 6 when divided by 7 and gets pink; 21 and 29 lie in the grey
        // band; 30 leaves remainder 2, like level 2.
        Assert.Equal(new[] { new Color(1f, 0.72f, 0.88f, 1f), new Color(0.2f, 0.2f, 0.2f, 1f), new Color(0.2f, 0.2f, 0.2f, 1f), new Color(1f, 0.7f, 0.7f, 1f) }, colours);
    }

    [Fact]
    public void CoinIsWorthOneMorePerTenLevels()
    {
        Launch(1, level: 10);
        Click("starter");
        // Level 10 starts at 9 * 22 - 1 = 197, so 2.5 beyond that reaches its first coin; here a
        // coin is worth 2, so 50 becomes 52.
        RunPast(9 * 22 + 2.5f);
        Assert.Equal("52", Text("koini"));
    }

    [Theory]
    [InlineData("right", 90f, false)]
    [InlineData("left", 270f, false)]
    [InlineData("jumpright", 90f, true)]
    [InlineData("jumpleft", 270f, true)]
    public void TurnMarkersTurnAQuarterAndKeepThePlayerRunningAlongX(string marker, float heading, bool jumps)
    {
        Launch(1);
        Click("starter");
        // Each turn marker sends the player along +x, at 90 for right and 270 for left; the
        // jumping variants must also rise above 1.8.
        RunPast(At(marker).z);
        Program.Tap();
        Engine.Run(0.2f);
        Assert.Equal(heading, GameObject.Find("model1").transform.rotation.eulerAngles.y);
        Assert.True(At("model1").x > 0.5f);
        Assert.Equal(jumps, At("model1").y > 1.8f);
        Assert.Equal(Color.green, Colour(GameObject.Find(marker)));
    }

    [Fact]
    public void AdIsAskedForOnTheFirstFallAndShownOnTheFifth()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Ad calls show up only as console lines, so Console.Out is redirected into a buffer and
        // restored in finally, even when an assert fails.
        Console.SetOut(output);
        try
        {
            Launch(1);
            Fall();
            // The first fall asks for an ad; it stays ready through the next three falls and is
            // shown only on the fifth, counted from the zero that Launch set.
            Assert.Contains("ad: asked the ad network for an ad", output.ToString());
            Fall();
            Fall();
            Fall();
            Assert.DoesNotContain("ad: shown", output.ToString());
            Fall();
            Assert.Contains("ad: shown", output.ToString());
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
