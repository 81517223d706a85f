// Plays the host's part for the game's scripts: loads a scene's script, runs frames and the button
// presses typed on the console, and prints what the player sees change.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main loads the scene named by the first argument, or Menu, and then for each typed line runs the
/// command, prints what changed and loads any scene a script asked for. The scene and seen fields
/// carry that state from one line to the next.
/// </summary>
static class Program
{
    /// <summary>
    /// This is the length of one frame in seconds, used by click and wait; wait 4 runs 40 frames.
    /// </summary>
    const float FrameTime = 0.1f;
    static LoadedScene scene;
    /// <summary>
    /// Holds what the last Show printed. Keys are an object or text name, or a name plus " sprite";
    /// values are "shown", a text or a sprite name.
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();

    static void Main(string[] args)
    {
        SceneManager.Requested = args.Length > 0 ? args[0] : "Menu";
        LoadRequested();
        string line;
        while ((line = Prompt()) != null)
        {
            // RemoveEmptyEntries keeps runs of spaces from making empty words, so a blank line
            // gives no words and is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Handlers run through MethodInfo.Invoke, which wraps what they throw in a
                // TargetInvocationException, so the inner exception carries the script's own
                // message. A parse error raised here has no inner exception and is shown as it is.
                Console.WriteLine("  error: " + (e.InnerException ?? e).Message);
            }
            // Show runs before LoadRequested so that the old scene's changes and the scene it
            // asked for print before the new scene's header.
            Show();
            LoadRequested();
        }
    }

    // Typed commands are echoed when they come from a file or a pipe.
    static string Prompt()
    {
        if (!Console.IsInputRedirected)
            Console.Write("> ");
        string line = Console.ReadLine();
        if (line != null && Console.IsInputRedirected)
            Console.WriteLine("> " + line);
        return line;
    }

    /// <summary>
    /// Stage1 and Stage2 share one script. Any name ending in GameOver, such as FiredGameOver, gets
    /// the restart script, and any other unknown name, such as DateCutscene, gets null.
    /// </summary>
    static Type ScriptOf(string sceneName)
    {
        switch (sceneName)
        {
            case "Menu": return typeof(Calendar);
            case "Day1": return typeof(Day1);
            case "Stage1":
            case "Stage2": return typeof(Stage1);
            case "Prototype": return typeof(Prototype);
        }
        return sceneName.EndsWith("GameOver") ? typeof(Restart) : null;
    }

    static void LoadRequested()
    {
        // This is a loop because a script's Start can itself ask for another scene while it is
        // being loaded.
        while (SceneManager.Requested != null)
        {
            string sceneName = SceneManager.Requested;
            // The request is cleared before the scene is built, because the constructor runs
            // Start, and a request Start sets there must not be wiped.
            SceneManager.Requested = null;
            Console.WriteLine("== " + sceneName + " ==");
            // With seen empty, the first Show lists everything the new scene shows.
            seen.Clear();
            Type script = ScriptOf(sceneName);
            scene = script == null ? null : new LoadedScene(script);
            if (scene == null)
                Console.WriteLine("  (no script in this scene: type load <scene>)");
            Show();
        }
    }

    static void Run(string[] words)
    {
        // Without a scene name, load falls through to the handler lookup below.
        if (words[0] == "load" && words.Length > 1)
        {
            SceneManager.Requested = words[1];
            return;
        }
        if (scene == null)
        {
            Console.WriteLine("  (no script in this scene: type load <scene>)");
            return;
        }
        if (words[0] == "click")
        {
            // A click is one frame with mouse button 0 down.
            scene.Frame(FrameTime, 0);
            return;
        }
        if (words[0] == "wait" && words.Length > 1)
        {
            // Seconds become whole frames: wait 1.2 gives 12 frames, and wait 0.04 rounds to none.
            int frames = (int)Math.Round(double.Parse(words[1]) / FrameTime);
            // The loop stops early once a scene is asked for, so the old script runs no frames
            // after asking to leave.
            for (int i = 0; i < frames && SceneManager.Requested == null; i++)
                scene.Frame(FrameTime);
            return;
        }
        // Only public instance methods declared on the script's own type can be typed as commands;
        // inherited members are not found.
        MethodInfo handler = scene.Script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (handler == null)
        {
            Console.WriteLine("  unknown command: " + words[0]);
            return;
        }
        // A one-parameter handler gets the second word as an int, as in selectday 3. A handler
        // without parameters gets no arguments.
        object[] arguments = handler.GetParameters().Length == 1 ? new object[] { int.Parse(words[1]) } : null;
        handler.Invoke(scene.Script, arguments);
    }

    // Prints each object shown or hidden, each text and each image's sprite that changed since the
    // last look, and the scene a script asked for.
    static void Show()
    {
        // This is rebuilt from nothing each time. Hidden objects and empty texts get no entry,
        // which is how their change is noticed below.
        Dictionary<string, string> now = new Dictionary<string, string>();
        if (scene != null)
        {
            foreach (KeyValuePair<string, GameObject> entry in scene.Objects)
            {
                if (entry.Value.activeSelf)
                    now[entry.Key] = "shown";
                // In the stub, GetComponent adds an Image the first time it is asked, so this is
                // never null; only the sprite can be.
                Sprite sprite = entry.Value.GetComponent<Image>().sprite;
                if (sprite != null)
                    now[entry.Key + " sprite"] = sprite.name;
            }
            foreach (KeyValuePair<string, TMPro.TMP_Text> entry in scene.Texts)
            {
                if (entry.Value.text != "")
                    now[entry.Key] = entry.Value.text;
            }
        }
        foreach (KeyValuePair<string, string> entry in now)
        {
            if (!seen.TryGetValue(entry.Key, out string old) || old != entry.Value)
                Console.WriteLine("  " + entry.Key + ": " + entry.Value);
        }
        foreach (KeyValuePair<string, string> entry in seen)
        {
            // A key gone since last time was an object now hidden, or a text or sprite now empty.
            if (!now.ContainsKey(entry.Key))
                Console.WriteLine("  " + entry.Key + ": " + (entry.Value == "shown" ? "hidden" : "(empty)"));
        }
        seen = now;
        if (SceneManager.Requested != null)
            Console.WriteLine("  asks for scene: " + SceneManager.Requested);
    }
}
