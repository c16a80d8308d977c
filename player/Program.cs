// The start: dotnet run --project player -- [SCENE]. Builds SCENE (Start when none), then reads
// commands from standard input, one a line, until its end or "quit"; one frame runs after each.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Player.Load(args.Length > 0 ? args[0] : "Start");
        string line;
        while ((line = Console.ReadLine()) != null && Player.Run(line, Console.Out))
        {
        }
    }
}
