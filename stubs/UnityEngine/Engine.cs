// Stand-in for Unity's player loop and scene loading: builds a scene with the host's builder, wakes its
// objects (Awake, OnEnable), then each frame calls Start, FixedUpdate, trigger enters, Update and due Invokes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        internal static string pendingScene;
        internal static List<Timer> invokes = new List<Timer>();
        static bool building;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void loadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
                return;
            }
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            sceneName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (var o in objects.Where(o => o.transform.parent == null).ToArray())
            {
                wakeTree(o);
            }
        }

        public static void step()
        {
            // Time.time grows even when timeScale is 0, so Invoke timers still come due; in Unity,
            // scaled time and Invoke both stop at timeScale 0.
            Time.time += Time.deltaTime;
            foreach (var b in behaviours().Where(b => !b.started))
            {
                if (b.live)
                {
                    b.started = true;
                    call(b, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                foreach (var b in behaviours().Where(b => b.started))
                {
                    call(b, "FixedUpdate");
                }
                triggers();
            }
            foreach (var b in behaviours().Where(b => b.started))
            {
                call(b, "Update");
            }
            foreach (var timer in invokes.Where(t => t.due <= Time.time).ToArray())
            {
                invokes.Remove(timer);
                if (timer.repeat > 0)
                {
                    timer.due += timer.repeat;
                    invokes.Add(timer);
                }
                call(timer.target, timer.method, true);
            }
            if (pendingScene != null)
            {
                var next = pendingScene;
                pendingScene = null;
                loadScene(next);
            }
        }

        static MonoBehaviour[] behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.live).ToArray();
        }

        internal static void wakeTree(GameObject o)
        {
            foreach (var component in o.components.ToArray())
            {
                wake(component);
            }
            foreach (var child in o.transform.children.ToArray())
            {
                wakeTree(child.gameObject);
            }
        }

        internal static void wake(Component component)
        {
            var b = component as MonoBehaviour;
            // Nothing wakes during a scene build. Unity runs Awake inside AddComponent for an
            // active object, but here Awake and OnEnable wait until loadScene wakes the finished
            // trees.
            if (building || b == null || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                call(b, "Awake", true);
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                call(b, "OnEnable", true);
            }
        }

        static void triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
            {
                // Only box triggers against non-trigger Player-layer boxes are checked, and only
                // the trigger's behaviours get OnTriggerEnter; Unity also notifies the other
                // collider and sends Stay and Exit.
                foreach (var other in colliders.Where(c => !c.isTrigger && c.gameObject.layer == LayerMask.NameToLayer("Player") && c.overlaps(trigger)))
                {
                    now.Add((trigger, other));
                    if (!touching.Contains((trigger, other)))
                    {
                        foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        {
                            call(b, "OnTriggerEnter", false, other);
                        }
                    }
                }
            }
            touching = now;
        }

        static void call(MonoBehaviour target, string method, bool always = false, params object[] args)
        {
            if (!always && !target.live)
            {
                return;
            }
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(info => info.Name == method && info.GetParameters().Length == args.Length);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(target, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        Debug.LogError(ex.InnerException);
                    }
                    return;
                }
            }
        }
    }
}
