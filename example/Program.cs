// The host's part that Unity plays: loads a game's scene (built in code) and plays it from typed
// commands, one a line, until the end of standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || (args[0] != "DressForWork" && args[0] != "MatchBeauty"))
        {
            Console.Error.WriteLine("usage: Example DressForWork [level] | Example MatchBeauty");
            return 2;
        }

        var host = Host.Load(args[0], args.Length > 1 ? int.Parse(args[1]) : 0, Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
        return 0;
    }
}
