/*
 * Starts the game with its saved prefs in game.prefs under the working directory and runs the
 * engine two seconds, then prints ready. It then passes each line from a commands file or standard
 * input to Commands.Run until that returns false or the input ends, and quits the engine.
 */
using System;
using System.IO;
using UnityEngine;

// Console host: dotnet run --project host [-- [--fresh] [commands-file]]
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = Path.GetFullPath("game.prefs");
        string file = null;
        foreach (string arg in args)
        {
            if (arg == "--fresh")
            {
                // Deleting a missing file does nothing, so --fresh also works on a first run.
                File.Delete(prefs);
            }
            else
            {
                file = arg;
            }
        }
        TextReader input = file == null ? Console.In : new StreamReader(file);
        Game.Start(prefs);
        // UIManager opens its first form a second after Start.
        Engine.Run(2f);
        Console.WriteLine("ready");
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (file != null && line.Trim().Length > 0 && !line.Trim().StartsWith("#"))
            {
                Console.WriteLine("> " + line);
            }
            if (!Commands.Run(line))
            {
                break;
            }
        }
        Engine.Quit();
        return 0;
    }
}
