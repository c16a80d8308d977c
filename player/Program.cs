// The start: dotnet run --project player -- [SCENE] [-screen-width W] [-screen-height H]. Builds
// SCENE (Start when none) on a screen of that size (1920 x 1080 when none), then reads commands
// from standard input, one a line, until its end or "quit"; one frame runs after each.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string scene = "Start";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "-screen-width" && i + 1 < args.Length)
            {
                Screen.width = int.Parse(args[++i]);
            }
            else if (args[i] == "-screen-height" && i + 1 < args.Length)
            {
                Screen.height = int.Parse(args[++i]);
            }
            else
            {
                scene = args[i];
            }
        }
        Player.Load(scene);
        string line;
        while ((line = Console.ReadLine()) != null && Player.Run(line, Console.Out))
        {
        }
    }
}
