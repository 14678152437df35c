using System;
using System.IO;

namespace Host
{
    /// <summary>The start: plays the engine's part and turns typed commands, one a line, into the player's input.</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".room-escape");
            for (int i = 0; i < args.Length; i++)
                if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
                else { Console.Error.WriteLine("usage: Host [--save FOLDER]   (commands on standard input; 'help' lists them)"); return 2; }
            var player = new Player(save);
            player.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!player.Run(line)) return 0;
            player.Run("quit");
            return 0;
        }
    }
}
