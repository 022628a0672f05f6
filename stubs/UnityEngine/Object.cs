// Stand-in for the Unity engine's object model and player loop, which are not here: objects,
// components, the scene, the lifecycle messages (Awake, OnEnable, Start), Invoke and the clock.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a missing or destroyed object tests false.
        public static implicit operator bool(Object exists)
        {
            return exists != null && !exists.destroyed;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        private class PendingCall
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        private static readonly List<PendingCall> pendingCalls = new List<PendingCall>();
        private static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        private bool awoken;
        private bool started;

        public void Invoke(string methodName, float time)
        {
            pendingCalls.Add(new PendingCall { target = this, method = methodName, time = Time.time + time });
        }

        public void CancelInvoke()
        {
            pendingCalls.RemoveAll(call => call.target == this);
        }

        private void SendMessage(string method)
        {
            MethodInfo message = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (message != null)
            {
                message.Invoke(this, null);
            }
        }

        // Called when the behaviour is added to an active object or its object becomes active.
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
            SendMessage("OnEnable");
            if (!started && !pendingStarts.Contains(this))
            {
                pendingStarts.Add(this);
            }
        }

        internal static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in pendingStarts.ToArray())
            {
                if (behaviour && behaviour.gameObject.activeSelf)
                {
                    pendingStarts.Remove(behaviour);
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
            }
            foreach (PendingCall call in pendingCalls.ToArray())
            {
                if (call.time <= Time.time && call.target && call.target.gameObject.activeSelf && pendingCalls.Remove(call))
                {
                    call.target.SendMessage(call.method);
                }
            }
        }

        internal static void Clear()
        {
            pendingCalls.Clear();
            pendingStarts.Clear();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                Activate(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            // Deactivating sends no OnDisable in this stub, unlike Unity, which calls OnDisable on
            // each enabled behaviour of an object as it is deactivated.
            if (value)
            {
                foreach (Component component in components.ToArray())
                {
                    Activate(component);
                }
            }
        }

        private static void Activate(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Activate();
            }
        }

        // The components of type T on the active objects of the scene.
        internal static List<T> FindActive<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in scene)
            {
                if (gameObject.activeSelf)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T match)
                        {
                            found.Add(match);
                        }
                    }
                }
            }
            return found;
        }

        internal static void DestroyAll()
        {
            foreach (GameObject gameObject in scene)
            {
                gameObject.destroyed = true;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            scene.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; private set; }

        // The host runs one frame of the given length: the clock moves on, Animators on active
        // objects initialize, pending Start calls run, then the Invokes that are due.
        public static void RunFrame(float deltaTime)
        {
            time += deltaTime;
            foreach (Animator animator in GameObject.FindActive<Animator>())
            {
                animator.isInitialized = true;
            }
            MonoBehaviour.RunFrame();
        }

        // The host unloads the scene: every object is destroyed, pending calls are dropped and
        // the clock goes back to 0.
        public static void UnloadScene()
        {
            GameObject.DestroyAll();
            MonoBehaviour.Clear();
            time = 0;
        }
    }
}
