// A plain stand-in for the Unity engine: only the members that the scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool destroyed;

        /// <summary>
        /// This stub marks the object as destroyed at once. Unity waits until the end of the
        /// current frame to destroy it.
        /// </summary>
        public static void Destroy(Object obj) => obj.destroyed = true;
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform { get; }

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }
    public class Transform : Component { public Vector3 localPosition; }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Sprite : Object { }
    public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : System.Attribute { }

    public record struct Vector3(float x, float y, float z);
    public static class Random { public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min); }
    /// <summary>
    /// This stub fixes every frame at 1/60 s. In Unity, deltaTime is the measured length of each
    /// frame.
    /// </summary>
    public static class Time { public static float deltaTime = 1f / 60f; }
    public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
    public static class Application { public static void Quit() => System.Console.WriteLine("Application quits"); }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// This stub only prints the scene name. Unity really loads the scene.
    /// </summary>
    public static class SceneManager { public static void LoadScene(string sceneName) => System.Console.WriteLine("Scene loaded: " + sceneName); }
}
