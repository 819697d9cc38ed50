// The scenes: Unity's scene files are not in the repository, so each scene's objects are built here
// in code, with blank objects where the art would be.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.Builders["TitleScreen"] = TitleScreen;
            Engine.Builders["Mid-Level"] = MidLevel;
            Engine.Builders["Level"] = Level;
        }

        /// <summary>A new scene object, optionally under a parent, with these components.</summary>
        public static GameObject Obj(string name, Transform parent = null, params Type[] components)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.parent = parent;
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        static IEnumerable<GameObject> Tree(GameObject root)
            => new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => Tree(root.transform.GetChild(i).gameObject)));

        public static T Add<T>(string name, Transform parent = null) where T : Component
            => Obj(name, parent, typeof(T)).GetComponent<T>();

        static void TitleScreen()
        {
            Add<TitleManager>("TitleManager");
            Add<CursorChanger>("CursorChanger");
            Fill();
        }

        /// <summary>
        /// Fills each serialized field that the builder left null, as the scene file (or the
        /// prefab, given its root) would: with the one instance of a game script there, else with a
        /// new child object named after the field. Fields that the game sets at run time stay empty.
        /// </summary>
        public static void Fill(GameObject prefab = null, params string[] leaveEmpty)
        {
            var scripts = (prefab == null ? Engine.Scene() : Tree(prefab)).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
                foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(script) != null || leaveEmpty.Contains(f.Name)) continue;
                    Type t = f.FieldType;
                    if (t == typeof(GameObject))
                        f.SetValue(script, Obj(f.Name, script.transform));
                    else if (typeof(MonoBehaviour).IsAssignableFrom(t) && scripts.Count(s => t.IsInstanceOfType(s)) == 1)
                        f.SetValue(script, scripts.Single(s => t.IsInstanceOfType(s)));
                    else if (typeof(MonoBehaviour).IsAssignableFrom(t) && prefab != null)
                        continue; // a prefab holds no reference to a scene's script
                    else if (t == typeof(Transform))
                        f.SetValue(script, Obj(f.Name, script.transform).transform);
                    else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                        f.SetValue(script, Obj(f.Name, script.transform, t).GetComponent(t));
                    else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t))
                        f.SetValue(script, Activator.CreateInstance(t));
                }
        }
    }
}
