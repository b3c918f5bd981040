// A stand-in for Unity's engine API, not the engine: only the members that the game's scripts
// call, and the few that the example host needs to build a scene, run it and show it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach(Component component in components)
            {
                if(component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }
    }

    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color white => new Color(1, 1, 1);
    }

    public struct Vector2
    {
        public static Vector2 zero => new Vector2();
    }

    public class Texture2D
    {
        public string name;
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        /// <summary>
        /// The texture last set; null is the system's own cursor.
        /// </summary>
        public static Texture2D texture;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Ceil(float f)
        {
            return (float)Math.Ceiling(f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Set by the host at the start of each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for, which the host loads at the end of the frame.
        /// </summary>
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
