// The host's commands: wait, mouse, press, release, tap, key, click and look. Each runs at least
// one frame of the stand-in's loop; look prints what a screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    private readonly TextWriter m_output;

    private Host(TextWriter output)
    {
        m_output = output;
    }

    /// <summary>
    /// Unloads what was loaded, builds the game's scene and runs its first frame (Awake and Start).
    /// </summary>
    public static Host Load(string game, int levelNumber, TextWriter output)
    {
        // The scene list is static, so the previous game's objects are cleared before a new scene
        // is built into it.
        PlayerLoop.Unload();
        if (game == "DressForWork") DressForWorkScene.Build(levelNumber);
        else MatchBeautyScene.Build();
        // This first frame runs Awake and Start for the scene that was just built.
        PlayerLoop.Frame(PlayerLoop.FrameTime);
        return new Host(output);
    }

    public void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // PlayerLoop.Run advances its own frames, so this returns to skip the extra
                    // frame at the end.
                    PlayerLoop.Run(Number(words[1]));
                    return;
                case "mouse":
                    PlayerLoop.SetMousePosition(Number(words[1]), Number(words[2]));
                    break;
                case "press":
                case "release":
                    PlayerLoop.SetMouseButton(words[0] == "press");
                    break;
                case "tap":
                    // Each Run advances one frame, so a tap holds the button down for exactly one
                    // frame.
                    Run("press");
                    Run("release");
                    return;
                case "key":
                    PlayerLoop.KeyUp(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "click":
                    var button = Find(string.Join(" ", words.Skip(1)))?.GetComponent<Button>();
                    if (button == null) m_output.WriteLine($"no button named {string.Join(" ", words.Skip(1))}");
                    else button.onClick.Invoke();
                    break;
                case "look":
                    // The frame runs before printing, so the output shows its result; the return
                    // avoids a second frame.
                    PlayerLoop.Frame(PlayerLoop.FrameTime);
                    Look();
                    return;
                default:
                    m_output.WriteLine($"unknown command: {words[0]}");
                    return;
            }
        }
        catch (Exception exception) when (exception is FormatException || exception is ArgumentException || exception is IndexOutOfRangeException)
        {
            m_output.WriteLine($"bad command: {line}");
            return;
        }
        // Every command that falls through to here advances exactly one frame.
        PlayerLoop.Frame(PlayerLoop.FrameTime);
    }

    /// <summary>
    /// The active object of that name.
    /// </summary>
    public static GameObject Find(string name)
    {
        // Inactive objects are never found. When several objects share a name, the first in scene
        // order wins.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(x => x.gameObject).FirstOrDefault(x => x.name == name);
    }

    private static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private void Look()
    {
        foreach (var root in GameObject.s_scene.Where(x => x.transform.parent is null).ToList()) Look(root, "");
    }

    private void Look(GameObject gameObject, string indent)
    {
        // An inactive object is skipped together with everything beneath it.
        if (!gameObject.activeSelf) return;
        var shown = new List<string>();
        var off = new List<string>();
        foreach (var component in gameObject.m_components)
        {
            switch (component)
            {
                case BoxCollider box when box.enabled:
                    // The screen runs 1920 × 1080 at 100 pixels per unit around the camera. For
                    // example, with the camera at (0, 0, -10), a collider at (1, 0) prints as
                    // (1060, 540).
                    var screen = Camera.main.WorldToScreenPoint(box.transform.position);
                    shown.Add($"collider at ({screen.x:F0}, {screen.y:F0})");
                    break;
                case Text text:
                    shown.Add($"text \"{text.text}\"");
                    break;
                case TextMeshProUGUI text:
                    shown.Add($"text \"{text.text}\"");
                    break;
                case Image image:
                    shown.Add($"image {(image.sprite == null ? "blank" : image.sprite.name)} {image.color}");
                    break;
                case CanvasGroup group:
                    shown.Add($"alpha {group.alpha:F2}");
                    break;
                case Animator animator when animator.m_parameters.Count > 0:
                    shown.Add("animator " + string.Join(" ", animator.m_parameters.Select(x => $"{x.Key}={x.Value}")));
                    break;
                case SkinnedMeshRenderer skin when skin.m_blendShapeWeights.Count > 0:
                    shown.Add("blend shapes " + string.Join(" ", skin.m_blendShapeWeights.Select(x => $"{x.Key}={x.Value}")));
                    break;
                case ParticleSystem particles when particles.isPlaying:
                    shown.Add("particles playing");
                    break;
            }
            // Disabled components are listed under "off"; a disabled BoxCollider also gets no
            // "collider at" entry.
            if (component is Behaviour { enabled: false } || component is Collider { enabled: false }) off.Add(component.GetType().Name);
        }
        if (off.Count > 0) shown.Add("off: " + string.Join(", ", off));
        m_output.WriteLine(indent + gameObject.name + (shown.Count > 0 ? "  [" + string.Join("; ", shown) + "]" : ""));
        foreach (var child in gameObject.transform.m_children.ToList()) Look(child.gameObject, indent + "  ");
    }
}
