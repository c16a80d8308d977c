using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

    /// <summary>GameUgui with the player's cards all showing myFace and the opponent's named enemyFace, dealt.</summary>
    public static void Battle(string myFace = "card_2_2_3", string enemyFace = "card_1_2_2")
    {
        Load("GameUgui");
        Sprite face = UnityEngine.Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), Vector2.zero);
        face.name = myFace;
        Get<MyCard>("MyCard").cardPreFab.GetComponent<CardChange>().cardName = new[] { face };
        Get<EnemyCard>("EnemyCard").cadrName = enemyFace;
        Run("wait 3");
    }

    public static T Get<T>(string path)
    {
        return Player.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    public static string Sprite(string path)
    {
        return Get<Image>(path).sprite.name;
    }

    public static int Count(string path)
    {
        return Player.Find(path).transform.childCount;
    }

    public static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }
}
