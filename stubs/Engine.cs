// Stands in for the Unity engine, which is not on this machine: objects, components and the frame
// loop, with only what the game's scripts and the example call. The host calls Engine.Step for
// each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsDestroyed => destroyed;
        static bool Dead(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;

        // As in the engine, a destroyed object equals null and is false.
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// This stub marks the object destroyed at once, so it equals null for the rest of the
        /// frame. Unity keeps it alive until the current Update loop ends. A delay is rounded up to
        /// whole 0.02-second frames by Engine.Later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                Engine.Later(t, () => Destroy(obj));
            }
            else if (obj)
            {
                obj.Kill();
            }
        }

        internal virtual void Kill() => destroyed = true;

        /// <summary>
        /// Unity copies the original's components and children. This stub makes a bare object with
        /// only the name plus "(Clone)", the tag, the position and the rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// Any tag that no object carries gives null here. Unity throws for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        // Destroying an object destroys its components and its children.
        internal override void Kill()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component component in components.ToList())
            {
                component.Kill();
            }
            foreach (GameObject child in Engine.objects.Where(o => ReferenceEquals(o.transform.parent, transform)).ToList())
            {
                child.Kill();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool IsDestroyed => destroyed || gameObject.destroyed;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal override void Kill()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        // Objects turn about z alone here, so they keep facing along z.
        public Vector3 forward => new Vector3(0, 0, 1);

        public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);

        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message ?? "Null");

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Later(time, () =>
            {
                if (this)
                {
                    InvokeRepeating(methodName, repeatRate, repeatRate);
                    Engine.Call(this, methodName);
                }
            });
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// The body is empty in this stub. Unity draws the line in the editor's scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    /// <summary>
    /// The frame loop that the host drives: one call of Step is one frame and one physics step.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static List<(Func<bool> ready, Action run)> waits = new List<(Func<bool>, Action)>();

        public static void Step()
        {
            frame++;
            SceneManager.LoadPending();
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => !b.started))
            {
                if (behaviour && behaviour.enabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            Physics2D.Simulate(step);
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => b.started))
            {
                if (behaviour && behaviour.enabled)
                {
                    Call(behaviour, "Update");
                }
            }
            List<(Func<bool> ready, Action run)> now = waits;
            waits = new List<(Func<bool>, Action)>();
            foreach (var wait in now)
            {
                if (wait.ready())
                {
                    Safely(wait.run);
                }
                else
                {
                    waits.Add(wait);
                }
            }
        }

        internal static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        internal static void Later(float seconds, Action run)
        {
            int due = frame + (int)Math.Ceiling(seconds / step - 1e-4);
            waits.Add((() => frame >= due, run));
        }

        // Runs a coroutine up to its next yield and sets when it goes on.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner || !Safely(() => routine.MoveNext()))
            {
                return;
            }
            Action next = () => Resume(owner, routine);
            switch (routine.Current)
            {
                case WaitForSeconds wait:
                    Later(wait.seconds, next);
                    break;
                case WWW www:
                    waits.Add((() => www.isDone, next));
                    break;
                default:
                    Later(step, next);
                    break;
            }
        }

        // What a UI element shows is printed when it changes.
        internal static T Show<T>(Component element, T shown, T value)
        {
            if (!Equals(shown, value))
            {
                Console.WriteLine(element.gameObject.name + " shows " + value);
            }
            return value;
        }

        internal static void Send(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, method, argument);
            }
        }

        internal static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                Safely(() => { info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : arguments); });
            }
        }

        // As in the engine, an exception that a script throws is printed and the frame goes on.
        internal static bool Safely(Func<bool> run)
        {
            try
            {
                return run();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
                return false;
            }
        }

        internal static void Safely(Action run) => Safely(() => { run(); return true; });
    }
}
