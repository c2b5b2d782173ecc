// Stand-in for the Unity engine, not Unity itself: only the members that src/ and the console
// start call. Host.cs plays the part of Unity's player (frames, Invoke, input, scene loading).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Unlike Unity, the components are shallow copies: their references still point at the
            // original's objects, and children are not copied. The clone starts active even if the
            // original is not, and a script copied after its Start ran keeps started set, so Start
            // is never called on the clone.
            foreach (Component c in original.GetComponents<Component>())
            {
                c.CloneTo(clone);
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Host.Objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Host.Objects.Find(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; unlike Unity, no OnEnable or OnDisable is sent.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Transform
    {
        public readonly GameObject gameObject;
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation;

        public Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void CloneTo(GameObject clone)
        {
            clone.Attach((Component)MemberwiseClone());
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    // An orthographic camera looking at the origin; rect is its viewport on the screen.
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                // Unlike Unity, which looks for an enabled camera tagged MainCamera, this takes
                // the first active object holding any Camera, enabled or not.
                GameObject o = Host.Objects.Find(g => g.activeSelf && g.GetComponent<Camera>() != null);
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        float UnitsPerPixel
        {
            get { return 2f * orthographicSize / (rect.height * Screen.height); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float x = (p.x - (rect.x + rect.width / 2f) * Screen.width) * UnitsPerPixel;
            float y = (p.y - (rect.y + rect.height / 2f) * Screen.height) * UnitsPerPixel;
            return new Vector3(x, y, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float x = p.x / UnitsPerPixel + (rect.x + rect.width / 2f) * Screen.width;
            float y = p.y / UnitsPerPixel + (rect.y + rect.height / 2f) * Screen.height;
            return new Vector3(x, y, p.z);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Unity's float Range can return max itself, but this one never does.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    // No art ships: every asset is a blank placeholder named after the path asked for.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Canvas : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteAlways : Attribute
    {
    }
}
