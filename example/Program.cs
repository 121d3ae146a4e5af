// The host: plays Unity's part for a player. It starts the game at scene 0 (or the index given), then reads
// commands, one a line, from standard input until its end or Application.Quit.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        var game = new Game(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!game.Over && (line = Console.ReadLine()) != null) game.Do(line);
    }
}
