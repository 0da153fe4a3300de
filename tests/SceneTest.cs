using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads a game's scene as the example does and plays it through the host's commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private Host m_host;

    protected void Load(string game, int levelNumber = 0)
    {
        m_host = Host.Load(game, levelNumber, TextWriter.Null);
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) m_host.Run(command);
    }

    /// <summary>
    /// Presses at the first point, moves through the others with the button held, and releases.
    /// </summary>
    protected void Drag(params (int x, int y)[] points)
    {
        Run($"mouse {points[0].x} {points[0].y}", "press");
        foreach (var (x, y) in points.Skip(1)) Run($"mouse {x} {y}");
        Run("release");
    }

    /// <summary>
    /// The named object, active or not; a path names it under its parents.
    /// </summary>
    protected static GameObject Find(string path)
    {
        var names = path.Split('/');
        return GameObject.s_scene.Single(x => x.name == names[^1] && ("/" + Path(x)).EndsWith("/" + path));
    }

    protected static T Find<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    private static string Path(GameObject gameObject)
    {
        return gameObject.transform.parent is null ? gameObject.name : Path(gameObject.transform.parent.gameObject) + "/" + gameObject.name;
    }

    public void Dispose()
    {
        PlayerLoop.Unload();
    }
}
