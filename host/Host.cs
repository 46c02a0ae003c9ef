// The start: does the engine's part for the game's scripts. It loads the scenes, runs frames until
// nothing changes, takes the player's commands and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Upper bound on frames in one Settle, so a scene that changes every frame still hands control
    /// back; at the fixed 1/60 s per frame this is about 333 seconds of game time.
    /// </summary>
    public const int FrameCap = 20000;

    /// <summary>
    /// Engine.LoadScene calls buildScene to create the objects, so the hook must be set first;
    /// Settle then runs the Start calls and OnGUI passes, so the first printed screen already lists
    /// the menu's controls.
    /// </summary>
    public Host()
    {
        Engine.buildScene = Scenes.Build;
        Engine.LoadScene("Menu");
        Settle();
    }

    // Runs one command; false for quit.
    public bool Command(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        if (w[0] == "quit") return false;
        // N is the bracketed index that Screen prints. Button returns true only at that index in
        // the next OnGUI pass, and EndPass resets it to -1, so a click lasts one frame.
        if (w[0] == "click" && w.Length == 2 && int.TryParse(w[1], out int n)) GUI.clickIndex = n;
        else if (w[0] == "slide" && w.Length == 3 && int.TryParse(w[1], out n) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
        {
            GUI.slideIndex = n;
            GUI.slideValue = v;
        }
        else if (w[0] == "tap" && w.Length == 2)
        {
            // Find sees only active objects; OnMouseDown is invoked at once on every script of the
            // object, outside RunFrame, and Settle follows.
            var o = GameObject.Find(w[1]);
            if (o == null) { Console.WriteLine("no shown object " + w[1]); return true; }
            foreach (var c in o.Components)
                if (c is MonoBehaviour b) Engine.Call(b, "OnMouseDown");
        }
        else if (w[0] == "key" && w.Length == 2 && w[1] == "escape")
        {
            // Held for exactly one frame, so Input.GetKey(KeyCode.Escape) is true only during this
            // RunFrame.
            Input.held.Add(KeyCode.Escape);
            Engine.RunFrame();
            Input.held.Clear();
        }
        else { Console.WriteLine("commands: click N | slide N VALUE | tap NAME | key escape | quit"); return true; }
        Settle();
        return true;
    }

    // Runs frames until two frames in a row change nothing, or the cap.
    public void Settle()
    {
        // Each frame's snapshot is compared with the previous one. With snapshots S0 before, then
        // S1, S1, S1, quiet goes 0, 1, 2 and the loop ends after three frames; an unchanged scene
        // stops after two.
        string before = State();
        int quiet = 0, frames = 0;
        while (quiet < 2 && frames < FrameCap)
        {
            Engine.RunFrame();
            frames++;
            string now = State();
            quiet = now == before ? quiet + 1 : 0;
            before = now;
        }
    }

    /// <summary>
    /// The snapshot is only compared for equality, with values appended without separators. Only
    /// the fields listed here count, so a change anywhere else (rotation x or y, scale y, a counter
    /// inside a script) looks quiet to Settle.
    /// </summary>
    static string State()
    {
        var sb = new StringBuilder(Engine.sceneName);
        foreach (var o in Engine.scene)
        {
            var t = o.transform;
            sb.Append(o.activeSelf ? '+' : '-').Append(t.position.x).Append(t.position.y).Append(t.position.z).Append(t.rotation.z).Append(t.rotation.w).Append(t.localScale.x);
            var r = o.GetComponent<SpriteRenderer>();
            if (r != null) sb.Append(r.enabled).Append(r.material.color.a);
            var g = o.GetComponent<GUIText>();
            if (g != null) sb.Append(g.text);
        }
        foreach (var c in GUI.lastPass) sb.Append(c.kind).Append(c.text).Append(c.rect.x).Append(c.rect.y).Append(c.value);
        return sb.ToString();
    }

    // Cards shown: active, sprite enabled, inside the camera.
    public static List<GameObject> ShownCards()
    {
        // The top-right screen corner in world units is the view's half-size: 10/720 units per
        // pixel gives x = 640 × 10/720 ≈ 8.89 and y = 5.
        var inside = Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Screen.width, UnityEngine.Screen.height, 0));
        // Rows run top to bottom by y rounded to half units, then left to right; y = 1.1 and 1.2
        // give 2.2 and 2.4, both rounding to 2, so those cards share a row.
        return Engine.scene.Where(o => o.activeSelf && o.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.enabled
                && Math.Abs(o.transform.position.x) <= inside.x && Math.Abs(o.transform.position.y) <= inside.y)
            .OrderByDescending(o => Math.Round(o.transform.position.y * 2)).ThenBy(o => o.transform.position.x).ToList();
    }

    public string Screen()
    {
        var sb = new StringBuilder("== " + Engine.sceneName + " ==\n");
        var ci = CultureInfo.InvariantCulture;
        for (int i = 0; i < GUI.lastPass.Count; i++)
        {
            var c = GUI.lastPass[i];
            sb.AppendFormat(ci, "[{0}] {1} \"{2}\" {3:0},{4:0},{5:0},{6:0}", i, c.kind, c.text.Replace("\n", "\\n"), c.rect.x, c.rect.y, c.rect.width, c.rect.height);
            if (c.kind == "HorizontalSlider") sb.AppendFormat(ci, " value {0:0.##} ({1}..{2})", c.value, c.min, c.max);
            sb.Append(' ').Append(c.skin).Append('\n');
        }
        foreach (var o in Engine.scene)
            if (o.activeSelf && o.GetComponent<GUIText>() is GUIText g) sb.Append("text: ").Append(g.text).Append('\n');
        var cards = ShownCards();
        if (cards.Count > 0)
            sb.Append("cards: ").Append(string.Join("  ", cards.Select(o => string.Format(ci, "{0} {1:0.0},{2:0.0}", o.name, o.transform.position.x, o.transform.position.y)))).Append('\n');
        return sb.ToString();
    }
}
