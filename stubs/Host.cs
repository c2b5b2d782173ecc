// Stand-in for Unity's player, not Unity itself: the scene's objects, the frame loop, Invoke,
// tweens and pointer input, as ../shared/scenes.md lays out. The start registers the scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<Func<float, bool>> Tweens = new List<Func<float, bool>>();

        internal static string NextScene;
        static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static float now;
        static GameObject held;

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            now += FrameTime;
            if (NextScene != null)
            {
                Action build = Scenes[NextScene];
                NextScene = null;
                Objects.Clear();
                held = null;
                build();
            }
            StartPending();
            if (held != null)
            {
                Send(held, "OnMouseDrag");
            }
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "Update");
            }
            foreach (var i in invokes.FindAll(i => i.at <= now + 0.001f))
            {
                invokes.Remove(i);
                if (Objects.Contains(i.behaviour.gameObject))
                {
                    Call(i.behaviour, i.method);
                }
            }
            Tweens.RemoveAll(t => !t(FrameTime));
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay)
        {
            invokes.Add((behaviour, method, now + delay));
        }

        // A UI click reaches the button only while it is active, interactable and its canvas enabled.
        public static void Click(GameObject o)
        {
            // Unlike Unity's UI, which routes a click through the event system to what lies under
            // the pointer, onClick is invoked directly here. Only the object's own active flag is
            // checked, not its parents'.
            Button button = o.GetComponent<Button>();
            Canvas canvas = o.GetComponentInParent<Canvas>();
            if (o.activeSelf && button != null && button.interactable && (canvas == null || canvas.enabled))
            {
                Safely(button.onClick.Invoke);
            }
        }

        /// <summary>
        /// Unlike Unity, which sends OnMouseDown only when the pointer is over the object's
        /// collider, this sends it to every script on the given object with no hit test.
        /// </summary>
        public static void Press(GameObject o, Vector3 screenPoint)
        {
            if (!o.activeSelf)
            {
                return;
            }
            Input.mousePosition = screenPoint;
            held = o;
            Send(o, "OnMouseDown");
        }

        public static void Release()
        {
            if (held != null)
            {
                Send(held, "OnMouseUp");
            }
            held = null;
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in Objects.ToArray())
            {
                if (o.activeSelf)
                {
                    live.AddRange(Array.FindAll(o.GetComponents<MonoBehaviour>(), b => b.enabled));
                }
            }
            return live;
        }

        static void StartPending()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Live().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    if (b.gameObject.activeSelf)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                }
            }
        }

        static void Send(GameObject o, string method)
        {
            foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
            {
                Call(b, method);
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                Safely(() => m.Invoke(b, null));
            }
        }

        // As Unity does, a script's exception is logged and the game goes on.
        static void Safely(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e.InnerException ?? e).ToString());
            }
        }
    }
}
