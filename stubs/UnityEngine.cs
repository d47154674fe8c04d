// Plain stand-in for the Unity engine, not the engine itself: just the members the scripts in src/
// call, and the hooks the example needs to drive them. It draws nothing; a sound is a printed line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public bool activeSelf = true;

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>
    /// Only the alpha, which DOFade moves.
    /// </summary>
    public struct Color
    {
        public float a;
    }

    public class AudioClip
    {
        public string name;
    }

    /// <summary>
    /// Stands in for the sound device: each sound played is one line naming its clip.
    /// </summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of game time in the current frame, set by the example before each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Application
    {
        /// <summary>
        /// Raised by Quit: the example listens to it and ends.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Random
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color { a = 1f };
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene a handler asked for; the example loads it at the end of the frame.
        /// </summary>
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
