// The start: does the host's part of Unity for the game's scripts. It builds the first scene (or the
// one named as the argument), runs frames of 1/60 s and reads typed commands, one a line:
// press KEY, release KEY, wait SECONDS, click NAME, pointerdown NAME, pointerup NAME.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Scenes.Open(args.Length > 0 ? args[0] : "Scenes/Intro");
Show();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    var arg = words.Length > 1 ? words[1].Trim() : "";
    var target = GameObject.Find(arg);
    var scene = Engine.Scene;
    if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
    {
        for (int frame = 0; frame < Math.Round(seconds * 60) && !Engine.Quit; frame++)
        {
            Engine.Step();
        }
    }
    else if ((words[0] == "press" || words[0] == "release") && Enum.TryParse<KeyCode>(arg, out var key) && Enum.IsDefined(key))
    {
        if (words[0] == "press")
        {
            Engine.Press(key);
        }
        else
        {
            Engine.Release(key);
        }
        Engine.Step();
    }
    else if (words[0] == "click" && target?.GetComponent<Button>() != null)
    {
        target.GetComponent<Button>().onClick.Invoke();
        Engine.Step();
    }
    else if (words[0] == "pointerdown" && target?.GetComponent<IPointerDownHandler>() != null)
    {
        target.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
        Engine.Step();
    }
    else if (words[0] == "pointerup" && target?.GetComponent<IPointerUpHandler>() != null)
    {
        target.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
        Engine.Step();
    }
    else
    {
        Console.WriteLine("not understood (no such command, key or active object): " + line);
        continue;
    }
    if (Engine.Scene != scene)
    {
        // A scene loaded at the end of the frame shows once its first frame has run, as in Unity.
        Engine.Step();
    }
    Show();
}

static void Show()
{
    Console.WriteLine(Engine.Scene);
    foreach (var obj in Engine.Objects)
    {
        if (!obj.activeInHierarchy)
        {
            continue;
        }
        var shown = "  " + obj.name + " " + obj.transform.position;
        if (obj.transform.localScale != new Vector3(1, 1, 1))
        {
            shown += " scale " + obj.transform.localScale;
        }
        var text = obj.GetComponent<Text>();
        var image = obj.GetComponent<Image>();
        var scrollbar = obj.GetComponent<Scrollbar>();
        var screen = obj.GetComponent<Renderer>();
        var animator = obj.GetComponent<Animator>();
        if (text != null)
        {
            shown += " text \"" + text.text + "\"";
        }
        if (image != null)
        {
            shown += FormattableString.Invariant($" fill {image.fillAmount:0.##} colour {image.color}");
        }
        if (scrollbar != null)
        {
            shown += FormattableString.Invariant($" value {scrollbar.value:0.##}");
        }
        if (animator != null)
        {
            shown += " state " + animator.GetInteger("state");
        }
        if (screen?.material.mainTexture is MovieTexture movie && movie.isPlaying)
        {
            shown += " movie playing";
        }
        Console.WriteLine(shown);
    }
}
