// The start: a short host that does Unity's part for the scripts. It registers the scenes in build
// order, loads scene 0 and runs commands, one a line: click, key, slide, aim, wait, show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Equal to Engine.FixedStep, so at time scale 1 each host frame runs exactly one FixedUpdate
    /// and physics step. At time scale 0.5 the delta is 0.01, so a fixed step runs every second
    /// frame.
    /// </summary>
    public const float Frame = 0.02f;
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        // Engine is static, so it is cleared first. The order of AddScene sets the build indices:
        // MainMenu 0, Selection 1, Scene1 2.
        Engine.Reset();
        Engine.AddScene("MainMenu", Scenes.MainMenu);
        Engine.AddScene("Selection", Scenes.Selection);
        Engine.AddScene("Scene1", Scenes.Scene1);
        // LoadLevel only queues the scene. The Frame call below builds it at the start of the
        // frame, then wakes and starts its scripts.
        Application.LoadLevel(0);
        Engine.Frame(Frame);
    }

    /// <summary>Runs one command; false once the game has quit or the command is quit.</summary>
    public bool Do(string line)
    {
        // Runs of spaces are dropped, so "  click  PlayButton" gives the verb click and the name
        // PlayButton. A blank line gives a null verb, and nothing happens.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault(), name = words.ElementAtOrDefault(1);
        switch (verb)
        {
            case null: break;
            case "quit": return false;
            case "click":
                // The frame after the click lets the scripts' Update and coroutines react to it.
                if (Visible(name) is dfControl control) { control.Click(); Engine.Frame(Frame); }
                break;
            case "key":
                // The key is held and also down for one frame, since Pressed is cleared at the
                // frame's end. It is then released so that GetKey reads false afterward.
                if (!Enum.TryParse(name, out KeyCode key)) { output.WriteLine("no key " + name); break; }
                Engine.Press(key);
                Engine.Frame(Frame);
                Engine.HeldKeys.Remove(key);
                break;
            case "slide":
                // The invariant culture makes "0.5" mean one half under any system locale.
                if (!float.TryParse(words.ElementAtOrDefault(2), NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) { output.WriteLine("no value"); break; }
                // A coverflow index is truncated, so 2.7 selects item 2. A control of any other
                // type skips the frame and prints nothing.
                if (Visible(name) is dfProgressBar bar) bar.Value = value;
                else if (Visible(name) is dfCoverflow flow) flow.selectedIndex = (int)value;
                else break;
                Engine.Frame(Frame);
                break;
            case "aim":
                // No frame passes, so the new view is in place for whatever reads the camera next.
                // Camera.main is null in the menu scenes, which have no camera.
                GameObject target = GameObject.Find(name ?? "");
                Transform view = Camera.main?.transform;
                if (target == null || view == null) { output.WriteLine("no object or camera to aim " + name); break; }
                BoxCollider box = target.GetComponent<BoxCollider>();
                // A box's world center aims at a soldier's body rather than its feet.
                view.rotation = Quaternion.LookRotation((box != null ? box.worldCenter : target.transform.position) - view.position);
                break;
            case "wait":
                float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
                // 1 second gives 50 frames. An unparsable number gives 0 seconds and no frames.
                // 0.01 gives 0.5, which Math.Round takes to 0.
                for (int i = 0; i < Math.Round(seconds / Frame) && !Engine.Quitting; i++) Engine.Frame(Frame);
                break;
            case "show": Show(); break;
            default: output.WriteLine("unknown command " + verb); break;
        }
        // A script may quit during any frame above. Returning false ends Program's read loop.
        if (Engine.Quitting) output.WriteLine("quit");
        return !Engine.Quitting;
    }

    /// <summary>A control is on screen when its object is active and it and every control above it
    /// are visible.</summary>
    public static bool OnScreen(dfControl control)
    {
        if (!control.gameObject.activeInHierarchy) return false;
        // Ancestors without a dfControl, such as the GUI root, are skipped. A hidden panel hides
        // every control below it.
        for (Transform t = control.transform; t != null; t = t.parent)
            if (t.GetComponent<dfControl>() is dfControl c && !c.IsVisible) return false;
        return true;
    }

    dfControl Visible(string name)
    {
        // Names repeat: RestartButton sits in three Scene1 panels and RateUsButton in two menu
        // panels. So the first match in scene order that is on screen wins.
        dfControl control = Engine.Objects.Select(g => g.GetComponent<dfControl>()).FirstOrDefault(c => c != null && c.name == name && OnScreen(c));
        if (control == null) output.WriteLine("no visible control " + name);
        return control;
    }

    void Show()
    {
        Camera main = Camera.main;
        output.WriteLine(FormattableString.Invariant($"scene {Application.loadedLevel}, time {Time.time:0.##}, time scale {Time.timeScale:0.##}")
            + (main != null ? ", view " + main.fieldOfView.ToString("0.##", CultureInfo.InvariantCulture) : ""));
        foreach (GameObject go in Engine.Objects)
        {
            dfControl control = go.GetComponent<dfControl>();
            // Plain objects list their position, playing animation, sound and lit light. Controls
            // appear only when on screen, so hidden panels and their children are left out.
            if (control == null)
            {
                Animation animation = go.GetComponent<Animation>();
                AudioSource sound = go.GetComponent<AudioSource>();
                Light light = go.GetComponent<Light>();
                output.WriteLine($"  object {go.name} {go.transform.position}{(animation?.playing != null ? " " + animation.playing : "")}"
                    + (sound != null ? FormattableString.Invariant($" sound {sound.volume:0.##} pitch {sound.pitch:0.##}{(sound.isPlaying ? " playing" : "")}") : "")
                    + (light != null && light.enabled ? " light" : ""));
            }
            else if (OnScreen(control))
            {
                // Newlines become " / " so that each control stays on one output line.
                string detail = control is dfLabel label ? " \"" + label.Text.Replace("\n", " / ") + "\""
                    : control is dfProgressBar bar ? " " + bar.Value.ToString("0.##", CultureInfo.InvariantCulture)
                    : control is dfCoverflow flow ? " item " + flow.selectedIndex : "";
                output.WriteLine($"  control {go.name}{detail}");
            }
        }
    }
}
