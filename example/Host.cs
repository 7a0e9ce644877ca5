/*
 * Runs the game from one-line text commands. Start resets the engine and every script's static
 * fields, sets a default gyroscope attitude, registers the scenes that Scenes builds and loads
 * "menu". Each later call to Run splits a line into words, acts on the first word and returns a
 * line of text saying what happened. "frames" drives time through Engine.Frame; most other
 * commands write into the Input, SystemInfo and GUI state or the scene objects that scripts read
 * on their next frames. Find, Pose, Press, Show, State and Format find objects by name, move them,
 * call a component's method by reflection and print component state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Does what Unity does for the player: starts the game in "menu", runs its frames, loads the
    /// scenes it asks for, and passes on the person's touches, gyroscope, tracked poses, button presses
    /// and typing. Each command is one line; Run answers with what it did.
    /// </summary>
    public static class Host
    {
        /// <summary>A new run of the game: a fresh engine and script statics, in "menu".</summary>
        public static void Start()
        {
            // Parsing and formatting that use the current culture, here and in the scripts, then
            // read and write '.' as the decimal point on any machine; new threads get the same
            // culture too.
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Engine.Reset();
            foreach (Type type in typeof(CoasterBuilderLoad).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                // Constants and readonly statics are kept. Every other static goes back to its
                // type's default: a new zero struct for value types, null for references.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                // Running the static constructor again restores the fields that have initializers,
                // which C# compiles into it. A field declared "= 5" is 5 again, not the 0 the loop
                // above left.
                type.TypeInitializer?.Invoke(null, null);
            }
            // The phone held upright in landscape, facing the rides.
            Input.gyro.attitude = new Quaternion(0, -0.7071068f, 0, 0.7071068f);
            // This must come before Load, because Load finds the scene's builder in Engine.Scenes
            // and returns false for a name that is not there.
            Scenes.Register();
            Engine.Load("menu");
        }

        public static string Run(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return "";
            // rest keeps the spaces inside the line after the first word. "load
            // ExperimentalMeshBuilder - Copy" gives the whole scene name, while w would split it
            // into three words.
            string rest = line.Trim().Substring(w[0].Length).Trim();
            try
            {
                switch (w[0])
                {
                    case "load":
                        return Engine.Load(rest) ? "loaded " + rest : "no scene named " + rest;
                    case "frames":
                        // A missing count throws IndexOutOfRangeException and a non-number throws
                        // FormatException; the catch below turns both into "could not read".
                        return Frames(int.Parse(w[1]));
                    case "touch":
                        // The words after "touch" are read in x y pairs, and an odd last number is
                        // dropped. "touch 100 200 300" gives one touch at (100, 200), and "touch"
                        // alone clears the touches as "release" does.
                        Input.touches = Enumerable.Range(0, (w.Length - 1) / 2).Select(i => new Touch { position = new Vector2(F(w[1 + 2 * i]), F(w[2 + 2 * i])) }).ToArray();
                        return "touching " + string.Join(" ", Input.touches.Select(t => t.position));
                    case "release":
                        Input.touches = new Touch[0];
                        return "no fingers on the screen";
                    case "gyro":
                        SystemInfo.supportsGyroscope = w[1] == "on";
                        return "the phone " + (SystemInfo.supportsGyroscope ? "has" : "has no") + " gyroscope (scripts read it when they start)";
                    case "attitude":
                        Input.gyro.attitude = new Quaternion(F(w[1]), F(w[2]), F(w[3]), F(w[4]));
                        return "attitude " + Input.gyro.attitude;
                    case "gravity":
                        Input.gyro.gravity = new Vector3(F(w[1]), F(w[2]), F(w[3]));
                        return "gravity " + Input.gyro.gravity;
                    case "pose":
                        return Pose(w);
                    case "press":
                        return Press(w);
                    case "type":
                        GUI.Type(rest);
                        return "typed into the text field: " + rest;
                    case "show":
                        return rest == "" ? string.Join("\n", Engine.Objects.Select(o => $"{o.name}  tag {o.tag}  {(o.activeInHierarchy ? "active" : "hidden")}  {o.transform.position}"))
                            : Find(rest) is GameObject o ? Show(o) : "no object named " + rest;
                    case "prefs":
                        return Engine.Prefs.Count == 0 ? "no preferences saved" : string.Join("\n", Engine.Prefs.Select(p => p.Key + " = " + Format(p.Value)));
                    default:
                        return "unknown command: " + w[0];
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // Other exceptions leave Run uncaught, such as the OverflowException that
                // int.Parse throws for "frames 99999999999".
                return "could not read: " + line;
            }
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static string Frames(int count)
        {
            var said = new StringBuilder();
            for (int i = 0; i < count; i++)
                if (Engine.Frame() is string loaded) said.Append($"loaded {loaded} after frame {i + 1}; ");
            return said + $"ran {count} frames; scene {Engine.SceneName}, {Time.timeSinceLevelLoad:F2} s of game time in it";
        }

        /// <summary>An object of the scene by name, the active one first.</summary>
        static GameObject Find(string name) => Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

        // pose OBJECT X Y Z [RX RY RZ]: the name may hold spaces, the numbers come last.
        static string Pose(string[] w)
        {
            // Six numbers are taken only when there are at least eight words and the last six all
            // parse; otherwise three. "pose Cart 1 2 3 0 90 0" also turns the object, while "pose
            // Track 2 0 0 5" has six words, so the name is "Track 2" and the position is (0, 0,
            // 5).
            int numbers = w.Length >= 8 && w.Skip(w.Length - 6).All(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) ? 6 : 3;
            string[] n = w.Skip(w.Length - numbers).ToArray();
            string name = string.Join(" ", w.Skip(1).Take(w.Length - 1 - numbers));
            if (!(Find(name) is GameObject o)) return "no object named " + name;
            o.transform.position = new Vector3(F(n[0]), F(n[1]), F(n[2]));
            // With only three numbers, the object keeps its rotation.
            if (numbers == 6) o.transform.eulerAngles = new Vector3(F(n[3]), F(n[4]), F(n[5]));
            return $"{name} at {o.transform.position}, turned {o.transform.eulerAngles}";
        }

        // press OBJECT COMPONENT.METHOD [NUMBER]: what a UI button or slider does.
        static string Press(string[] w)
        {
            // The target is the first word after the command that holds a dot but is not a number,
            // so "1.5" is never taken for it. Without such a word, at is -1 and w[at] throws
            // IndexOutOfRangeException, which Run reports as "could not read".
            int at = Array.FindIndex(w, 1, s => s.Contains('.') && !float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
            string name = string.Join(" ", w.Skip(1).Take(at - 1));
            string[] target = w[at].Split('.');
            if (!(Find(name) is GameObject o)) return "no object named " + name;
            Component c = o.Components.FirstOrDefault(k => k.GetType().Name == target[0]);
            MethodInfo m = c?.GetType().GetMethod(target[1]);
            if (m == null) return $"{name} has no {w[at]}";
            // At most one argument is passed, a float read from the word after the target, and
            // later words are ignored.
            object[] args = w.Length > at + 1 ? new object[] { F(w[at + 1]) } : new object[0];
            // An exception thrown by the pressed method comes wrapped in
            // TargetInvocationException, and its inner exception is returned as the answer.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { return e.InnerException.ToString(); }
            return $"pressed {w[at]} on {name}" + (args.Length > 0 ? " with " + w[at + 1] : "");
        }

        static string Show(GameObject o)
        {
            Transform t = o.transform;
            var s = new StringBuilder($"{o.name}  tag {o.tag}  {(o.activeInHierarchy ? "active" : "hidden")}  parent {t.parent?.name ?? "none"}\n");
            s.Append($"  position {t.position}  rotation {t.rotation}  euler {t.eulerAngles}  scale {t.localScale}");
            foreach (Component c in o.Components.Skip(1))
            {
                s.Append("\n  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
                foreach (var (name, value) in State(c)) s.Append($"\n    {name} = {Format(value)}");
            }
            return s.ToString();
        }

        // A component's public state: a script's public fields, an engine part's public properties.
        static IEnumerable<(string, object)> State(Component c)
        {
            const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            // The walk goes from the component's type up through its base types and stops at
            // MonoBehaviour, Behaviour or Component, so their members are left out. DeclaredOnly
            // lists each member once, at the type that declares it.
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(own | BindingFlags.Static).Where(f => !f.IsLiteral))
                    yield return ((f.IsStatic ? "static " : "") + f.Name, f.GetValue(f.IsStatic ? null : c));
                foreach (PropertyInfo p in t.GetProperties(own).Where(p => p.GetIndexParameters().Length == 0))
                    yield return (p.Name, p.GetValue(c));
            }
            // Animation enumerates its clip states, so they print as one "states" line.
            if (c is IEnumerable states) yield return ("states", states);
        }

        /// <summary>
        /// The order of the cases matters. string comes before IEnumerable, or a string would print
        /// as a list of characters, and Material comes before Object so its colour shows as well as
        /// its name. Floats get at most three decimals: 2.5f prints "2.5" and 1f/3 prints "0.333".
        /// </summary>
        static string Format(object v) => v switch
        {
            null => "null",
            string s => "\"" + s + "\"",
            Material m => m.ToString(),
            UnityEngine.Object o => o.name,
            IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
            float f => f.ToString("0.###", CultureInfo.InvariantCulture),
            _ => Convert.ToString(v, CultureInfo.InvariantCulture),
        };
    }
}
