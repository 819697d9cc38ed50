// Host's commands: what the player or the engine does, one call each. The tests use these too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Commands
    {
        public const float Step = 1f / 60f;

        public static void Run(string line)
        {
            var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w[0])
            {
                case "click": var p = w[1].Split('.'); Click(p[0], p[1]); break;
                case "hold": Hold(w[1], true); break;
                case "release": Hold(w[1], false); break;
                case "mouse": Mouse(F(w[1]), F(w[2])); break;
                case "touch": Touch(w[1], w[2]); break;
                case "hit": Hit(w[1], w[2]); break;
                case "wait": Wait(F(w[1])); break;
                case "show": Console.WriteLine(Show(w[1])); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>The scene's script of that class, the active one first.</summary>
        public static MonoBehaviour Script(string type)
            => Engine.Scene().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(m => m.GetType().Name == type)
                .OrderBy(m => m.isActiveAndEnabled ? 0 : 1).FirstOrDefault();

        /// <summary>The active scene object of that name (or a clone of it), or else of that tag.</summary>
        public static GameObject Find(string nameOrTag)
            => Engine.Scene().Where(g => g.activeInHierarchy).FirstOrDefault(g => Named(g, nameOrTag))
               ?? GameObject.FindGameObjectWithTag(nameOrTag);

        static bool Named(GameObject g, string name) => g.name == name || g.name == name + "(Clone)";

        /// <summary>A UI button: calls a public handler during a frame.</summary>
        public static void Click(string script, string method)
        {
            Engine.RunStarts();
            var target = Script(script) ?? throw new ArgumentException("no " + script + " in the scene");
            var handler = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes)
                ?? throw new ArgumentException("no " + script + "." + method);
            handler.Invoke(target, null);
            Engine.Frame(Step);
        }

        public static void Hold(string key, bool down) { Input.SetKey(key, down); Engine.Frame(Step); }

        public static void Mouse(float x, float y) => Input.SetMouse(x, y);

        /// <summary>
        /// The objects named or tagged a and b, with colliders, that meet: every pair whose boxes (world scale
        /// around the position) overlap, or else the one nearest pair.
        /// </summary>
        public static List<(GameObject, GameObject)> Meeting(string a, string b)
        {
            var xs = Matches(a); var ys = Matches(b);
            var pairs = xs.SelectMany(x => ys.Where(y => y != x).Select(y => (x, y))).ToList();
            if (pairs.Count == 0) throw new ArgumentException("nothing named " + (xs.Count == 0 ? a : b));
            var overlapping = pairs.Where(p => Overlap(p.x, p.y)).ToList();
            return overlapping.Count > 0 ? overlapping
                : new List<(GameObject, GameObject)> { pairs.OrderBy(p => Vector3.Distance(p.x.transform.position, p.y.transform.position)).First() };
        }

        /// <summary>The active objects of that name (a clone's too) or tag that have a collider to meet with.</summary>
        static List<GameObject> Matches(string n) => Engine.Scene()
            .Where(g => g.activeInHierarchy && (Named(g, n) || g.tag == n) && g.GetComponent<Collider>() != null).ToList();

        static bool Overlap(GameObject x, GameObject y)
        {
            Vector3 d = x.transform.position - y.transform.position, s = (x.transform.lossyScale + y.transform.lossyScale) / 2f;
            return Math.Abs(d.x) <= Math.Abs(s.x) && Math.Abs(d.y) <= Math.Abs(s.y) && Math.Abs(d.z) <= Math.Abs(s.z);
        }

        /// <summary>The overlapping pairs that have met: as in Unity, a pair meets again only once it has parted.</summary>
        static readonly HashSet<(GameObject, GameObject)> met = new HashSet<(GameObject, GameObject)>();

        /// <summary>Each pair that meets, unless it met already and still overlaps, gets OnTriggerEnter with the other's collider, then a frame runs.</summary>
        public static void Touch(string a, string b)
        {
            Engine.RunStarts();
            met.RemoveWhere(p => p.Item1 == null || p.Item2 == null || !Overlap(p.Item1, p.Item2));
            foreach (var (x, y) in Meeting(a, b))
                if (!Overlap(x, y) || (!met.Contains((y, x)) && met.Add((x, y)))) Touch(x, y);
            Engine.Frame(Step);
        }

        public static void Touch(GameObject a, GameObject b)
        {
            a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
            b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
        }

        /// <summary>Each pair that meets gets OnCollisionEnter with the other, then a frame runs.</summary>
        public static void Hit(string a, string b)
        {
            Engine.RunStarts();
            foreach (var (x, y) in Meeting(a, b)) Hit(x, y);
            Engine.Frame(Step);
        }

        public static void Hit(GameObject a, GameObject b)
        {
            a.SendMessage("OnCollisionEnter", new Collision(b));
            b.SendMessage("OnCollisionEnter", new Collision(a));
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - Step / 2 && !Engine.QuitRequested; t += Step) Engine.Frame(Step);
        }

        /// <summary>The public fields of a script, or of an object and its components.</summary>
        public static string Show(string name)
        {
            Engine.RunStarts();
            object target = Script(name);
            if (target == null && Find(name) is GameObject go)
                return go.name + " active=" + go.activeSelf + " position=" + go.transform.position + " forward=" + go.transform.forward + " tag=" + go.tag
                    + string.Concat(go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => "\n  " + c.GetType().Name + Fields(c)));
            if (target == null)
            {
                var type = typeof(Engine).Assembly.GetType("UnityEngine." + name) ?? throw new ArgumentException("nothing named " + name);
                return name + string.Concat(type.GetProperties(BindingFlags.Static | BindingFlags.Public)
                    .Select(p => "\n  " + p.Name + " = " + Value(p.GetValue(null))));
            }
            return name + Fields(target);
        }

        static string Fields(object o) => (o is Behaviour b ? " enabled=" + b.enabled : "") + string.Concat(o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
            .Select(f => "\n  " + f.Name + " = " + Value(f.GetValue(o))))
            + (o is MonoBehaviour ? "" : string.Concat(o.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
            .Select(p => "\n    " + p.Name + " = " + Value(p.GetValue(o)))));

        static string Value(object v) => v switch
        {
            null => "null",
            GameObject g when g == null => "(destroyed)",
            GameObject g => g.name + (g.activeSelf ? " (active)" : " (inactive)"),
            UnityEngine.UI.Text t when t != null => "\"" + t.text.Replace("\n", "\\n") + "\"",
            UnityEngine.UI.Slider s when s != null => s.value.ToString(CultureInfo.InvariantCulture),
            AudioSource a when a != null => a.name + (a.isPlaying ? " (playing)" : ""),
            UnityEngine.Object o when o == null => "(destroyed)",
            UnityEngine.Object o => o.name + " (" + o.GetType().Name + ")",
            IEnumerable e when !(v is string) => "[" + string.Join(", ", e.Cast<object>().Take(10).Select(Value))
                + (e.Cast<object>().Count() > 10 ? ", ... " + e.Cast<object>().Count() + " in all" : "") + "]",
            float f => f.ToString(CultureInfo.InvariantCulture),
            _ => v.ToString()
        };
    }
}
