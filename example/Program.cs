// The engine's part, and no more: builds the scenes whose scripts the project has, runs the frames,
// delivers typed clicks to the handlers and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Engine
{
    /// <summary>
    /// The build's scenes: those whose scripts the project has.
    /// </summary>
    private static readonly Dictionary<string, Type> scenes = new Dictionary<string, Type>
    {
        ["menu"] = typeof(AnaMenuScript),
        ["10araba"] = typeof(araba10SceneScript),
        ["15araba"] = typeof(araba15SceneScript),
    };

    /// <summary>
    /// The click wiring: the object each handler's button sits on, the panel that holds it, and the
    /// panel that lies over it while shown. Each card handler sits on its cover.
    /// </summary>
    private static readonly Dictionary<string, (string button, string inside, string under)> wiring =
        new Dictionary<string, (string button, string inside, string under)>
    {
        ["oynaScript"] = ("oynaButton", null, null),
        ["nasilOynaScript"] = ("nasilOynanirButton", null, null),
        ["cikis"] = ("CikisButton", null, null),
        ["button15"] = ("sayibut1", "kartSayi", null),
        ["button20"] = ("sayibut2", "kartSayi", null),
        ["button25"] = ("sayibut3", "kartSayi", null),
        ["buttonarabaScript"] = ("arababut", "KategoriSec", null),
        ["buttonsilahScript"] = ("silahbut", "KategoriSec", null),
        ["buttonoyunScript"] = ("oyunbut", "KategoriSec", null),
        ["tekrarOyna10Araba"] = ("oyunBittiMenuImg", null, null),
        ["tekrarOyna15Araba"] = ("oyunBittiMenuImg", null, null),
        ["menuyeDonButton"] = ("oyunBittiMenuImg", null, null),
    };

    /// <summary>
    /// The objects a scene keeps hidden at first.
    /// </summary>
    private static readonly Regex hiddenAtFirst = new Regex(@"^(kartSayi|KategoriSec|nasilOynanirImg|tik\d|k\d+t|oyunBittiMenuImg)$");

    static Engine()
    {
        for (var n = 1; n <= 18; n++)
        {
            wiring["araba10kart" + n + "sc"] = ("k" + n + "o", null, "oyunBittiMenuImg");
        }
    }

    public string Scene;
    public MonoBehaviour Script;
    public bool Quit;

    public Engine()
    {
        Application.quitting += () => Quit = true;
        Load("menu");
    }

    public static void Main()
    {
        var engine = new Engine();
        engine.Print();
        string line;
        while (!engine.Quit && (line = Console.ReadLine()) != null)
        {
            engine.Command(line);
        }
    }

    private IEnumerable<FieldInfo> Fields => Script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);

    private IEnumerable<string> Handlers => wiring.Keys.Where(handler => Script.GetType().GetMethod(handler) != null);

    /// <summary>
    /// Does what the scene file would: one object holding the script and an AudioSource, a new
    /// object for each public field of the script, and the objects hidden at first set inactive.
    /// </summary>
    public void Load(string scene)
    {
        Scene = scene;
        SceneManager.requested = null;
        var holder = new GameObject();
        holder.AddComponent(typeof(AudioSource));
        Script = (MonoBehaviour)holder.AddComponent(scenes[scene]);
        foreach (var field in Fields)
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(Script, new AudioClip { name = field.Name });
            }
            else if (field.FieldType == typeof(GameObject))
            {
                var shown = new GameObject();
                shown.AddComponent(typeof(Image));
                shown.SetActive(!hiddenAtFirst.IsMatch(field.Name));
                field.SetValue(Script, shown);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(Script, new GameObject().AddComponent(field.FieldType));
            }
        }
        Call("Start");
    }

    /// <summary>
    /// One frame of 1/60 s: the script's Update, the running tweens, then the scene a handler asked
    /// for, where the build has it.
    /// </summary>
    public void Frame()
    {
        Time.deltaTime = 1f / 60f;
        Call("Update");
        DOTween.Update();
        var next = SceneManager.requested;
        if (next == null)
        {
            return;
        }
        SceneManager.requested = null;
        if (scenes.ContainsKey(next))
        {
            Load(next);
        }
        else
        {
            Console.WriteLine("scene \"" + next + "\" is not in the build; \"" + Scene + "\" stays");
        }
    }

    /// <summary>
    /// A click reaches its handler only where the scene lets a user click it; otherwise it says why.
    /// </summary>
    public bool Click(string handler)
    {
        if (!wiring.TryGetValue(handler, out var wire) || Script.GetType().GetMethod(handler) == null)
        {
            Console.WriteLine("unknown: " + handler + "; the handlers here: " + string.Join(" ", Handlers));
            return false;
        }
        var why = Hidden(wire.button) ? wire.button + " is hidden"
            : wire.inside != null && Hidden(wire.inside) ? wire.inside + " is hidden"
            : wire.under != null && !Hidden(wire.under) ? wire.under + " lies over " + wire.button
            : Field(wire.button) is Button button && !button.interactable ? wire.button + " is not interactable"
            : null;
        if (why != null)
        {
            Console.WriteLine("refused: " + handler + ": " + why);
            return false;
        }
        Call(handler);
        return true;
    }

    /// <summary>
    /// One typed command: a handler name is a click followed by one frame; "wait SECONDS" runs
    /// frames for that long. The scene's state is printed after it.
    /// </summary>
    public void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            for (var frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Frame();
            }
        }
        else if (words.Length > 0 && Click(words[0]))
        {
            Frame();
        }
        Print();
    }

    public void Print()
    {
        Console.WriteLine("scene " + Scene);
        foreach (var field in Fields)
        {
            Console.WriteLine("  " + field.Name + ": " + Show(field.GetValue(Script)));
        }
    }

    private static string Show(object value) => value switch
    {
        GameObject shown => (shown.activeSelf ? "shown" : "hidden") + ", alpha " + Number(shown.GetComponent<Image>().color.a),
        Text text => "\"" + text.text + "\"",
        Button button => button.interactable ? "interactable" : "not interactable",
        AudioClip clip => clip.name,
        float number => Number(number),
        _ => value.ToString(),
    };

    private static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    private void Call(string method)
    {
        Script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(Script, null);
    }

    private object Field(string name) => Script.GetType().GetField(name).GetValue(Script);

    private bool Hidden(string name) => !(Field(name) switch { Component part => part.gameObject, var shown => (GameObject)shown }).activeSelf;
}
