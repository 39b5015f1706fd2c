// The start: builds the scene and runs the game from commands typed one a line on standard input.
using System;
using System.IO;

namespace CatGame
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataDir = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
            var session = new Session(dataDir, Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
                session.Run(line);
        }
    }
}
