// The host's part of a run: the scene, the typed commands, and what they print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace CatGame
{
    /// <summary>
    /// Holds the data directory and output writer for one run, builds the scene, and turns each
    /// typed line into calls on Host or on scene components. Results and errors go to output as
    /// text lines.
    /// </summary>
    public class Session
    {
        readonly string dataDir;
        readonly TextWriter output;

        public Session(string dataDir, TextWriter output)
        {
            this.dataDir = dataDir;
            this.output = output;
            Directory.CreateDirectory(dataDir);
            // Exceptions handed to Host.ExceptionHandler are printed with their type name,
            // separately from the error lines of Run.
            Host.ExceptionHandler = e => output.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
            Build();
        }

        /// <summary>
        /// Host.Reset comes first so a restart begins from an empty host. The data directory is
        /// never cleared, so save files written before a restart are still there after it.
        /// </summary>
        void Build()
        {
            Host.Reset();
            Host.PersistentDataPath = dataDir;
            Scene.Build();
        }

        /// <summary>Runs one command line; returns what it printed, if anything.</summary>
        public void Run(string line)
        {
            string[] words = Split(line);
            // Empty lines and lines whose first word starts with # do nothing.
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            try
            {
                switch (words[0])
                {
                    // A missing argument word throws an index exception, which the catch below
                    // prints as an error line.
                    case "frames": Host.Frames(int.Parse(words[1])); break;
                    case "seconds": Host.Seconds(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "call": Call(words); break;
                    case "down": Host.PointerDown(Path(words[1])); break;
                    case "up": Host.PointerUp(Path(words[1])); break;
                    case "exit": Host.PointerExit(Path(words[1])); break;
                    case "hold": Hold(Path(words[1]), int.Parse(words[2])); break;
                    case "key": Key(words[1], int.Parse(words[2])); break;
                    case "collide": Collide(Path(words[1]), Path(words[2])); break;
                    case "print": output.WriteLine(words[1] + " = " + Print(words)); break;
                    case "restart": Build(); break;
                    default: output.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (!(e is TargetInvocationException))
            {
                output.WriteLine("error: " + e.Message);
            }
        }

        /// <summary>Words split on spaces; a word in double quotes may hold spaces.</summary>
        static string[] Split(string line)
        {
            // Splitting on quotes makes every odd part a quoted word. `print "a b/c" x` gives
            // print, a b/c, x. An empty pair of quotes gives an empty word, and an unclosed quote
            // makes the rest of the line one word.
            var words = new List<string>();
            string[] parts = line.Trim().Split('"');
            for (int i = 0; i < parts.Length; i++)
                if (i % 2 == 1) words.Add(parts[i]);
                else words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            return words.ToArray();
        }

        /// <summary>The first name as GameObject.Find finds it, the rest as Transform.Find finds it;
        /// a later name ending in #K is the K-th child of that name, counting from 1.</summary>
        public static GameObject Path(string path)
        {
            // The K of #K counts only among children with the same name, one level at a time.
            // "tishiban/3#2" would pick the second child named 3. A missing #K means 1, and any
            // missing step throws.
            string[] parts = path.Split('/');
            GameObject go = GameObject.Find(parts[0]);
            if (go == null) throw new ArgumentException("no active object named " + parts[0]);
            Transform t = go.transform;
            foreach (string part in parts.Skip(1))
            {
                string[] name = part.Split('#');
                int k = name.Length > 1 ? int.Parse(name[1]) : 1;
                t = t.Cast<Transform>().Where(c => c != null && c.gameObject.name == name[0]).Skip(k - 1).FirstOrDefault();
                if (t == null) throw new ArgumentException("no object at " + path);
            }
            return t.gameObject;
        }

        static Component ComponentOf(GameObject go, string name)
        {
            // Matches the simple type name; the first matching component in Host.Components order
            // wins.
            foreach (Component c in Host.Components(go))
                if (c.GetType().Name == name) return c;
            throw new ArgumentException(go.name + " has no " + name);
        }

        /// <summary>
        /// The words are: call, path, component, method, then arguments. The first public instance
        /// method with that name and that many parameters is used, so an overload of the same arity
        /// may be skipped. Each argument is converted to its parameter's type before the call goes
        /// through Host.Guard.
        /// </summary>
        void Call(string[] words)
        {
            Component target = ComponentOf(Path(words[1]), words[2]);
            string[] args = words.Skip(4).ToArray();
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == words[3] && m.GetParameters().Length == args.Length);
            if (method == null) throw new ArgumentException(words[2] + " has no " + words[3] + " taking " + args.Length);
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            Host.Guard(() => method.Invoke(target, values));
        }
        static object Convert(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(GameObject)) return Path(text);
            // Other types go through ChangeType with the invariant culture, so "0.5" becomes a
            // float regardless of the machine's locale.
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The object's world position is projected to screen through Camera.main. The mouse is
        /// pressed over it for the given number of frames, then released. One more frame runs so
        /// the release is seen before the hover is cleared.
        /// </summary>
        void Hold(GameObject go, int frames)
        {
            Vector3 over = Camera.main.WorldToScreenPoint(go.transform.position);
            Host.SetHovered(go);
            Host.SetMouse(true, over);
            Host.Frames(frames);
            Host.SetMouse(false, over);
            Host.Frame();
            Host.SetHovered(null);
        }

        static void Key(string name, int frames)
        {
            // Enum.Parse needs the exact KeyCode name, such as "Escape". The key is held for the
            // given frames, then released, and one more frame runs.
            var key = (KeyCode)Enum.Parse(typeof(KeyCode), name);
            Host.SetKey(key, true);
            Host.Frames(frames);
            Host.SetKey(key, false);
            Host.Frame();
        }

        static void Collide(GameObject a, GameObject b)
        {
            // The contact point is the midpoint of the two positions: objects at (0,0) and (2,4)
            // collide at (1,2).
            Vector3 p = (a.transform.position + b.transform.position) / 2f;
            Host.Collide(a, b, new Vector2(p.x, p.y));
        }

        static string Print(string[] words)
        {
            GameObject go = Path(words[1]);
            // Without a member path, only the active state and any Text string are printed.
            // Otherwise each dotted name is read in turn, starting from the named component.
            if (words.Length < 4)
            {
                var text = go.GetComponent<UnityEngine.UI.Text>();
                return (go.activeInHierarchy ? "active" : "inactive") + (text != null ? " \"" + text.text + "\"" : "");
            }
            object value = ComponentOf(go, words[2]);
            foreach (string member in words[3].Split('.'))
                value = Member(value, member);
            return Format(value);
        }
        static object Member(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Walks up the base types so private fields and properties declared in a base class
            // are found too; fields are tried before properties.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, flags);
                if (p != null) return p.GetValue(target);
            }
            throw new ArgumentException(target.GetType().Name + " has no " + name);
        }
        static string Format(object value)
        {
            // A destroyed Unity object compares equal to null, so it prints "null" like a real
            // null.
            if (value == null || value is UnityEngine.Object o && o == null) return "null";
            if (value is float f) return f.ToString(CultureInfo.InvariantCulture);
            if (value is double d) return d.ToString(CultureInfo.InvariantCulture);
            return value.ToString();
        }
    }
}
