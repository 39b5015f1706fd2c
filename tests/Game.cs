// A game for one test: the example's scene on a fresh data folder, driven by the example's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CatGame.Tests
{
    public class Game
    {
        readonly StringWriter output = new StringWriter();
        public readonly Session Session;
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "catgame-" + Guid.NewGuid().ToString("N"));

        public Game(int seed = 1)
        {
            UnityEngine.Random.InitState(seed);
            Session = new Session(DataDir, output);
        }

        /// <summary>Runs command lines; returns what they printed.</summary>
        public string Run(params string[] lines)
        {
            int from = output.GetStringBuilder().Length;
            foreach (string line in lines) Session.Run(line);
            return output.ToString().Substring(from);
        }

        /// <summary>A member's value as `print` shows it.</summary>
        public string Print(string path, string component, string member)
        {
            string printed = Run("print " + Quote(path) + " " + component + " " + member).Trim();
            return printed.Substring(printed.IndexOf(" = ", StringComparison.Ordinal) + 3);
        }
        /// <summary>The Text of the object at path (as `print` shows it, without quotes).</summary>
        public string Text(string path)
        {
            string printed = Run("print " + Quote(path)).Trim();
            int quote = printed.IndexOf('"');
            return quote < 0 ? null : printed.Substring(quote + 1, printed.Length - quote - 2);
        }
        public bool Active(string path)
        {
            return GameObject.Find(path.Split('/')[0]) != null && Run("print " + Quote(path)).Contains(" = active");
        }
        public static string Quote(string path) { return path.Contains(" ") ? "\"" + path + "\"" : path; }

        public T Get<T>(string path) where T : Component { return Session.Path(path).GetComponent<T>(); }
        public Main_Jumao Jumao { get { return Get<Main_Jumao>("jumao"); } }
        public GameMain GM { get { return GameObject.Find("Main Camera").transform.Find("Main_t/bg_map").GetComponent<GameMain>(); } }
        public long Food { get { return Get<MaoMoudle>("jumao").food; } }

        /// <summary>The start screen, the start button, and the main game loaded.</summary>
        public Game Start()
        {
            Run("seconds 4", "call start startGame startGames", "seconds 4");
            return this;
        }

        /// <summary>Every line the game's code threw, as the example prints them.</summary>
        public IEnumerable<string> Exceptions
        {
            get { return output.ToString().Split('\n').Where(l => l.StartsWith("exception: ")); }
        }
    }
}
