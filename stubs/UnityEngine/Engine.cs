// Stand-in for the engine's frame loop (the engine itself is not here). Frames advance by a fixed
// step. In each frame every new component on an active object gets Awake, then Start (a Start that
// returns IEnumerator runs as a coroutine), then every started, enabled component on an active
// object gets Update, then the coroutines and tweens whose wait is over go on. Awake, Start and
// Update are found by name, private ones too, the most derived only. Components added, while the
// scene is built or later, wait for the next frame, so all of them get Awake before any gets Start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 0.02f;

        internal static readonly List<Component> components = new List<Component>();
        internal static readonly HashSet<KeyCode> releasedKeys = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        class Routine
        {
            public Component owner;
            public IEnumerator steps;
            public int frame;
            public float until;
            public bool done;
        }

        /// <summary>
        /// Ends the running scene: its objects are destroyed and the clock starts again at zero.
        /// </summary>
        public static void Reset()
        {
            foreach (Component component in components)
            {
                component.destroyed = true;
                component.gameObject.destroyed = true;
            }
            components.Clear();
            routines.Clear();
            releasedKeys.Clear();
            frameCount = 0;
            Time.time = 0;
        }

        /// <summary>
        /// The key counts as released (Input.GetKeyUp) during the next frame only.
        /// </summary>
        public static void ReleaseKey(KeyCode key) => releasedKeys.Add(key);

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
            {
                Step();
            }
        }

        public static void Step()
        {
            frameCount++;
            Time.time = frameCount * FrameTime;
            Time.deltaTime = FrameTime;

            for (int i = 0; i < components.Count; i++)
            {
                if (components[i].stage == 0 && IsLive(components[i]))
                {
                    components[i].stage = 1;
                    Call(components[i], "Awake");
                }
            }
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i].stage == 1 && IsLive(components[i]))
                {
                    components[i].stage = 2;
                    if (Call(components[i], "Start") is IEnumerator routine)
                        StartRoutine(components[i], routine);
                }
            }
            for (int i = 0, count = components.Count; i < count; i++)
            {
                if (components[i].stage == 2 && IsLive(components[i]) && (components[i] is not Behaviour behaviour || behaviour.enabled))
                    Call(components[i], "Update");
            }
            for (int i = 0; i < routines.Count; i++)
            {
                if (routines[i].frame < frameCount && Time.time >= routines[i].until)
                    Advance(routines[i]);
            }
            routines.RemoveAll(routine => routine.done);
            releasedKeys.Clear();
        }

        /// <summary>
        /// Runs the coroutine up to its first yield at once; WaitForSeconds counts game time, any
        /// other yield waits one frame.
        /// </summary>
        internal static void StartRoutine(Component owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            routine.done = routine.owner.destroyed || !routine.steps.MoveNext();
            routine.frame = frameCount;
            routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static bool IsLive(Component component) => !component.destroyed && component.gameObject.activeInHierarchy;

        static object Call(Component component, string name)
        {
            if (!methods.TryGetValue((component.GetType(), name), out MethodInfo method))
            {
                for (Type type = component.GetType(); method == null && type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(component.GetType(), name)] = method;
            }
            return method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
