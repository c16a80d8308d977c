using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Drives the player as a user does, and hears the log's errors and exceptions.</summary>
public static class Play
{
    public static readonly List<string> errors = new List<string>();

    static Play()
    {
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception || type == LogType.Error)
            {
                errors.Add(condition + "\n" + stackTrace);
            }
        };
    }

    public static void Load(string scene)
    {
        Random.InitState(7);
        errors.Clear();
        Player.Load(scene);
    }

    /// <summary>Runs the commands; what show printed.</summary>
    public static string Run(params string[] commands)
    {
        StringWriter screen = new StringWriter();
        foreach (string command in commands)
        {
            Player.Run(command, screen);
        }
        return screen.ToString();
    }

    public static T Get<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    public static string Sprite(string path)
    {
        return Get<Image>(path).sprite.name;
    }
}
