// Stand-in for Unity (which cannot run here): the engine's loop, for the host that plays Unity's part
// (scenes, prefabs, frames, clicks, input) around the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<string> sceneNames = new List<string>();
        private static readonly List<Action> sceneBuilds = new List<Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int pendingLevel = -1;
        internal static int frameCount;

        // Scenes are numbered in the order they are added.
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            sceneBuilds.Add(build);
        }

        // A GameObject given here leaves the scene and becomes a prefab.
        public static void AddAsset(string path, Object asset)
        {
            if (asset is GameObject prefab) Unlink(prefab);
            assets[path] = asset;
        }

        public static void Frame()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in waiting)
                {
                    if (!behaviour || behaviour.started) continue;
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // Unity runs FixedUpdate as often per frame as its fixed timestep needs, possibly not
            // at all; here it runs exactly once a frame while timeScale is above 0.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (var routine in routines.ToList())
            {
                if (routine.frame == frameCount) continue;
                if (!routine.owner || !Step(routine.steps)) routines.Remove(routine);
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                foreach (var g in scene.Where(g => !g.keep && g.transform.parent == null).ToList()) Destroy(g);
                Application.loadedLevel = level;
                sceneBuilds[level]();
            }
            Input.touches.Clear();
            Input.keys.Clear();
            Input.buttons.Clear();
            frameCount++;
        }

        public static void Click(GameObject target)
        {
            target.SendMessage("OnMouseDown");
            target.SendMessage("OnMouseUp");
        }

        public static void Touch(TouchPhase phase, Vector2 position) => Input.touches.Add(new Touch { phase = phase, position = position });

        public static void Press(KeyCode key) => Input.keys.Add(key);

        public static void Press(string button) => Input.buttons.Add(button);

        // An empty world: no objects, scenes, assets or input, normal time.
        public static void Reset()
        {
            foreach (var g in scene.ToList()) Destroy(g);
            assets.Clear();
            sceneNames.Clear();
            sceneBuilds.Clear();
            routines.Clear();
            pendingLevel = -1;
            Application.loadedLevel = 0;
            Time.timeScale = 1;
            Input.touches.Clear();
            Input.keys.Clear();
            Input.buttons.Clear();
        }

        private static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        private static void Each(string message)
        {
            foreach (var behaviour in Behaviours())
                if (behaviour && behaviour.started) Send(behaviour, message);
        }

        // As in Unity, an exception in a script is printed and the frame goes on.
        internal static void Send(Component target, string message)
        {
            var key = (target.GetType(), message);
            // Only parameterless methods are found, and a returned IEnumerator is dropped, whereas
            // Unity runs an IEnumerator Start as a coroutine.
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        private static bool Step(IEnumerator steps)
        {
            try
            {
                // What a coroutine yields is never read, so it resumes the next frame, while Unity
                // honours yield instructions such as WaitForSeconds.
                return steps.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
        }

        // Runs at once up to the first yield, then a step each frame until its object is destroyed.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (Step(steps)) routines.Add(new Routine { owner = owner, steps = steps, frame = frameCount });
        }

        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var copy = Copy(original, original.name + "(Clone)");
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (var behaviour in Tree(copy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Send(behaviour, "Awake");
            return copy;
        }

        // A new object with copies of the serialized (public) fields of each component, and its children.
        private static GameObject Copy(GameObject original, string name)
        {
            // Unity's Instantiate also copies private [SerializeField] fields and gives the clone
            // its own serialized arrays; here only public fields are copied, by assignment.
            var copy = new GameObject(name);
            for (int i = 0; i < original.components.Count; i++)
            {
                var source = original.components[i];
                var target = i == 0 ? copy.transform : copy.Attach((Component)Activator.CreateInstance(source.GetType()));
                foreach (var field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(target, field.GetValue(source));
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, child.gameObject.name).transform.parent = copy.transform;
            return copy;
        }

        private static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            // Unity destroys an object after the current update loop; here it leaves the scene and
            // tests false at once.
            obj.destroyed = true;
            if (obj is not GameObject g) return;
            foreach (var part in Tree(g).ToList())
            {
                part.destroyed = true;
                scene.Remove(part);
                foreach (var component in part.components) component.destroyed = true;
            }
        }

        private static void Unlink(GameObject prefab)
        {
            foreach (var part in Tree(prefab)) scene.Remove(part);
        }
    }
}
