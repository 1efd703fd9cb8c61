/*
 * The start: `dotnet run --project example` runs the game, `-- editor` the level editor. Each line
 * of standard input is one player action (see GameHost.Do); the run ends at end of input, on
 * "quit", or when the game quits.
 */
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        GameHost.Start(args.Length > 0 && args[0] == "editor");
        Engine.Run(3f);
        Console.WriteLine(GameHost.Labels());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output;
            try
            {
                output = GameHost.Do(line);
            }
            catch (Exception e)
            {
                output = e.Message;
            }
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
        GameHost.Server.Dispose();
        return 0;
    }
}
