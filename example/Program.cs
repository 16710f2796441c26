// The start of the game: does the engine's part for the scenes in Scenes.cs and takes a player's
// clicks and taps from typed lines, printing what the player would see after each one.
//   click NAME     a tap on the GUI element NAME, when it is on screen
//   tap            a tap on open screen, sent to the player
//   wait SECONDS   runs the frames, 60 a second
// Two optional arguments set the screen size: dotnet run --project example -- 1080 1920
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 2)
            Screen.SetResolution(int.Parse(args[0]), int.Parse(args[1]), true);
        Engine.Start(Scenes.Load);
        Show();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click")
            {
                if (!Click(words[1]))
                    Console.WriteLine("no " + words[1] + " on screen to click");
            }
            else if (words.Length == 1 && words[0] == "tap")
                Tap();
            else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Engine.Run(seconds);
            else
            {
                Console.WriteLine("lines: click NAME, tap, wait SECONDS");
                continue;
            }
            if (Engine.quit)
                Console.WriteLine("the game quit");
            else
                Show();
        }
    }

    /// <summary>A tap on a GUI element, taken only while it is on screen.</summary>
    public static bool Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null || target.GetComponent<GUIElement>() == null || !OnScreen(target))
            return false;
        target.SendMessage("OnMouseDown");
        return true;
    }

    public static void Tap() => GameObject.Find("model1")?.SendMessage("Tap");

    public static bool OnScreen(GameObject gui)
    {
        var p = gui.transform.position;
        return p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1;
    }

    private static void Show()
    {
        var shown = Engine.scene.Where(OnScreen).ToArray();
        Console.WriteLine("scene " + Engine.loadedLevel);
        foreach (var label in shown.Select(g => g.GetComponent<GUIText>()).Where(t => t != null))
            Console.WriteLine("  " + label.gameObject.name + ": " + label.text);
        var buttons = shown.Where(g => g.GetComponent<GUITexture>() != null && g.GetComponent<fader>() == null)
            .Select(g => g.name == "sound" ? "sound [" + g.GetComponent<GUITexture>().texture?.name + "]" : g.name);
        Console.WriteLine("  on screen: " + string.Join(", ", buttons));
        float alpha = GameObject.Find("fader").GetComponent<GUITexture>().color.a;
        if (alpha > 0)
            Console.WriteLine("  fader alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture));
        Console.WriteLine("  volume " + AudioListener.volume + ", time scale " + Time.timeScale);
        var player = GameObject.Find("model1");
        if (player == null)
            return;
        Console.WriteLine("  player " + player.transform.position + " heading " + player.transform.rotation.eulerAngles.y);
        Console.WriteLine("  camera colour " + Camera.main.backgroundColor + ", tabla " + GameObject.Find("tabla").transform.position);
        var marked = new[] { "left", "right", "jump", "jumpright", "jumpleft", "cp" }.SelectMany(GameObject.FindGameObjectsWithTag)
            .Where(g => !g.GetComponent<Renderer>().material.color.Equals(Color.white))
            .Select(g => g.name + " " + g.GetComponent<Renderer>().material.color);
        Console.WriteLine("  marked: " + string.Join(", ", marked));
    }
}
