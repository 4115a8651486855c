/*
 * Runs the game's scenes from console commands. Main boots Engine, then reads one line at a time
 * and sends it to Show, Engine.Wait, Hold or Click; every one of these except Show advances frames
 * through Engine. After each command, Flush prints the Engine.Log lines added since the last
 * print, using the printed counter. Click finds the named handler by reflection on the active
 * behaviours. Show reads the scene's objects and the game's static score fields to describe the
 * screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console host that plays the game's scenes as Unity would, one command a line:
/// a handler's name clicks it, `key NAME SECONDS` holds a key, `wait SECONDS` lets time pass,
/// `show` prints what the screen would show, `quit` ends.
/// </summary>
public static class Program
{
    /// <summary>
    /// How many Engine.Log lines have been printed so far; Flush skips that many.
    /// </summary>
    static int printed;

    public static void Main()
    {
        Scenes.Boot();
        // Boot has already played the first frame, so its log lines are printed before the first
        // command is read.
        Flush();
        string line;
        // Stops when a handler calls Application.Quit, when input ends (ReadLine gives null) or on
        // a line that trims to quit.
        while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Runs of spaces give no empty words, and a blank line gives no words at all.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // continue also skips Flush, which would have nothing new to print because no
                // frame ran.
                if (words.Length == 0) continue;
                else if (words[0] == "show") Show();
                else if (words[0] == "wait") Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words[0] == "key") Hold(Enum.Parse<KeyCode>(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture));
                else if (!Click(words[0])) Console.WriteLine("no handler " + words[0] + " in this scene");
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // A missing argument, a number that does not parse or a key name outside KeyCode
                // ends up here, and the loop carries on after printing the usage line.
                Console.WriteLine("usage: HANDLER | key Escape|LeftArrow|RightArrow SECONDS | wait SECONDS | show | quit");
            }
            Flush();
        }
    }

    /// <summary>
    /// Searches in creation order, so the first active object carrying a T wins, and a T that is
    /// switched off still counts. Gives null when there is none.
    /// </summary>
    public static T Find<T>() where T : Component =>
        Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>Calls the public handler on the loaded scene's behaviour, as its UI button would,
    /// then runs a frame.</summary>
    public static bool Click(string handler)
    {
        // Behaviours returns a fresh list, so a handler that adds objects or loads a level does
        // not disturb this loop.
        foreach (MonoBehaviour b in Engine.Behaviours())
        {
            // Only public parameterless methods declared on the behaviour's own class match, so
            // inherited ones such as StartCoroutine cannot be clicked. The first behaviour that
            // has the method takes the click.
            MethodInfo method = b.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (method == null) continue;
            // Exceptions from the handler come out unwrapped, so the catch in Main sees their own
            // type.
            method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
            // Engine.Load replaces the Objects list, so comparing the references shows whether
            // this frame loaded a level.
            var scene = Engine.Objects;
            Engine.Frame();
            // A level load ends the frame; the new scene's first frame runs too.
            if (scene != Engine.Objects) Engine.Frame();
            return true;
        }
        return false;
    }

    /// <summary>
    /// At 0.02 s a frame, holding a key for 0.5 s keeps it down for 25 frames.
    /// </summary>
    public static void Hold(KeyCode key, float seconds)
    {
        Engine.Keys.Add(key);
        Engine.Wait(seconds);
        Engine.Keys.Remove(key);
    }

    /// <summary>Prints the new log lines.</summary>
    static void Flush()
    {
        // Only lines added since the last call are printed.
        foreach (string line in Engine.Log.Skip(printed)) Console.WriteLine("log: " + line);
        printed = Engine.Log.Count;
    }

    static void Show()
    {
        Console.WriteLine($"scene {Engine.Level} {Engine.Scenes[Engine.Level]}, time scale {Time.timeScale}");
        // Only objects that have a parent are listed, so root objects such as Canvas itself are
        // not.
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent != null))
        {
            // Depth counts ancestors: HS_Text under MainPanel under Canvas gets depth 2 and four
            // spaces of indent.
            int depth = 0;
            Transform root = o.transform;
            for (; root.parent != null; depth++) root = root.parent;
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            Button button = o.GetComponent<Button>();
            // Objects outside the Canvas tree are left out, and so is any Text that is switched
            // off, such as CountdownText before it is enabled.
            if (root.gameObject.name != "Canvas" || (text != null && !text.enabled)) continue;
            Console.WriteLine(new string(' ', 2 * depth) + o.name + (text != null ? " \"" + text.text + "\"" : "")
                + (image != null ? $" fill {image.fillAmount:F2} at {image.rectTransform.localPosition}" : "") + (button != null ? (button.interactable ? " [live]" : " [dead]") : ""));
        }
        // Sources on hidden objects are listed too.
        Console.WriteLine("sound: " + string.Join(", ", Engine.Objects.Select(o => o.GetComponent<AudioSource>())
            .Where(a => a != null).Select(a => a.gameObject.name + (a.isPlaying ? " playing" : " stopped"))));
        Move car = Find<Move>();
        foreach (Component c in new Component[] { Find<MoverScript>(), Find<ShopCameraScript>(), car, Find<CollisionCameraScript>() })
        {
            if (c != null) Console.WriteLine(c.gameObject.name + " at " + c.transform.position);
        }
        if (car != null)
        {
            // The score is truncated toward zero, as CarCollisionScript does when it saves a high
            // score.
            Console.WriteLine("body " + car.Cars.FirstOrDefault(body => body.activeSelf)?.name + ", score " + (int)CarCollisionScript.Score
                + ", coins " + CarCollisionScript.coins + ", magnet " + CarCollisionScript.MagnetCheck);
        }
        // Takes the road from whichever script the scene has: Cloning in the game,
        // LiveSplashScript in the menu. The shop has neither, so it prints no road line.
        var platforms = Find<Cloning>()?.platforms ?? Find<LiveSplashScript>()?.platforms;
        if (platforms != null)
        {
            Console.WriteLine("road at z " + string.Join(", ", platforms.Select(p => p.transform.position.z))
                + (car != null ? "; out: " + Count("Coin") + " coins, " + Count("Magnet") + " power-ups, " + Count("TrafficCar") + " traffic cars" : ""));
        }
    }

    /// <summary>
    /// Hidden templates are inactive, so only the copies out on the road are counted.
    /// </summary>
    static int Count(string tag) => Engine.Objects.Count(o => o.tag == tag && o.activeInHierarchy);
}
