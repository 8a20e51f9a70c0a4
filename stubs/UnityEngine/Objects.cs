// Plain stand-in for the Unity engine: objects, components, the frame loop and the host's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destroys at once in this stub, with children and components; Unity delays destruction
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
                GameObject.all.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object with its children and components; fields that point into the
        /// original's own hierarchy point at the copy's parts.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Copy(source, null, copies);
            foreach (Component c in copies.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject go = new GameObject(source.name);
            go.SetActive(source.activeSelf);
            go.transform.SetParent(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            copies[source] = go;
            copies[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone shares list and array fields between original and copy in this
                // stub; Unity gives the copy its own copies of serialized fields.
                Component clone = (Component)c.MemberwiseClone();
                if (clone is MonoBehaviour b)
                {
                    b.started = false;
                }
                go.components.Add(clone);
                copies[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, go.transform, copies);
            }
            return go;
        }

        /// <summary>
        /// Active objects only, as in Unity.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag in this stub; Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls a message such as Update by name, public or private, as Unity does.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !destroyed && gameObject.activeInHierarchy)
            {
                m.Invoke(this, args);
            }
        }
    }

    /// <summary>
    /// A child keeps its local position and rotation, and so follows its parent.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 right => rotation * Vector3.right;

        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
    }

    /// <summary>
    /// The stand-in's own host-facing call: RunFrame runs one frame of the scene.
    /// </summary>
    public static class Engine
    {
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Send("Start");
            }
            behaviours = behaviours.Where(b => b.started).ToList();
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame here, whatever the time; Unity runs it
                // zero or more times a frame to keep fixedDeltaTime steps.
                behaviours.ForEach(b => b.Send("FixedUpdate"));
                Physics2D.Step();
            }
            behaviours.ForEach(b => b.Send("Update"));
            Input.buttonsDown.Clear();
            Time.frameCount += 1;
            SceneManager.LoadPending();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    /// <summary>
    /// The host presses buttons for one frame and holds axes at a value.
    /// </summary>
    public static class Input
    {
        public static HashSet<string> buttonsDown = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// Gives the same held value as GetAxis in this stub, with no smoothing in either; Unity
        /// smooths GetAxis but not GetAxisRaw.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            // Only raises a flag the host loop reads; Unity's Quit closes a built player.
            quitRequested = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// An asset of that name when a file of that name lies in Resources/ beside the program.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        /// <summary>
        /// Screen units are read as world units around the camera's position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// The host registers a builder for each scene name, as Unity's build settings list them.
    /// </summary>
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        /// <summary>
        /// The event passes only the Scene here; Unity's sceneLoaded also passes the LoadSceneMode.
        /// </summary>
        public static event Action<Scene> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetActiveScene() => active;

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            GameObject.all.Where(g => g.transform.parent == null).ToList().ForEach(Object.Destroy);
            active.name = pending;
            pending = null;
            // A name with no registered builder throws KeyNotFoundException here after the old
            // scene is already destroyed; Unity instead logs an error and keeps the current scene.
            scenes[active.name]();
            sceneLoaded?.Invoke(active);
        }
    }
}
