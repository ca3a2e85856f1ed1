/*
 * Drives the scripts from standard input: each line either sets held input or presses something
 * and runs frames. After each command that does not quit, it prints the screen, audio and time
 * settings and the GUI lines of the last frame. While a player exists it also prints the player's
 * position, the block count, the finish blocks and the light range.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Plays the part of Unity's player: loads the scenes, feeds typed input and prints the screen as text.
static class Program
{
    static void Main()
    {
        // Makes float.Parse read "0.5" and makes printed numbers use a dot, whatever the system
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load("mainmenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                continue;
            switch (w[0])
            {
                case "frames":
                    // Stops early once a script asks to quit, so the remaining frames are not run.
                    for (int i = int.Parse(w[1]); i > 0 && !Engine.Quit; i--)
                        Engine.Frame();
                    break;
                case "key":
                    // Engine.Frame clears pressed keys at its end, so a key counts as down for
                    // exactly this one frame.
                    Engine.Press(Enum.Parse<KeyCode>(w[1]));
                    Engine.Frame();
                    break;
                case "axis":
                    // Axes and buttons keep their value across frames; no frame runs here, so they
                    // take effect from the next frames, key or click command.
                    Engine.SetAxis(w[1], float.Parse(w[2]));
                    break;
                case "button":
                    Engine.Hold(int.Parse(w[1]), w[2] == "down");
                    break;
                case "click":
                    Engine.Click(float.Parse(w[1]), float.Parse(w[2]));
                    Engine.Frame();
                    break;
                default:
                    Console.WriteLine("commands: frames N, key NAME, axis NAME VALUE, button N down|up, click X Y");
                    continue;
            }
            if (Engine.Quit)
            {
                Console.WriteLine("quit");
                return;
            }
            Print();
        }
    }

    static void Print()
    {
        Console.WriteLine($"screen {Screen.width}x{Screen.height} fullscreen {(Screen.fullScreen ? "on" : "off")} cursor {(Screen.showCursor ? "shown" : "hidden")} {(Screen.lockCursor ? "locked" : "unlocked")} volume {AudioListener.volume} timescale {Time.timeScale}");
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Only the level scene creates a Player, so in the main menu just the screen line and the
        // GUI lines are printed.
        if (player != null)
        {
            Vector3 p = player.transform.position;
            Console.WriteLine($"player {p.x:0.##} {p.y:0.##} {p.z:0.##}");
            Console.WriteLine("blocks " + Engine.Scene.Count(g => g.GetComponent<generation>() != null || g.GetComponent<finish>() != null));
            foreach (GameObject f in Engine.Scene.Where(g => g.GetComponent<finish>() != null))
                Console.WriteLine($"finish {f.transform.position.x} {f.transform.position.z}");
            Console.WriteLine("light " + Engine.Scene.Select(g => g.GetComponent<Light>()).First(l => l != null).range);
        }
        foreach (string d in Engine.Drawn)
            Console.WriteLine(d);
    }
}
