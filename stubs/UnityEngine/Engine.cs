// Stand-in for the Unity engine's player loop: the one small driver of this stand-in, used by the host
// and the tests. It runs fixed frames (60 a second), passes the mouse and keys on, and builds each
// loaded scene through the loader that the host hands it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const double FrameTime = 1.0 / 60;
        const double Epsilon = 1e-6;

        /// <summary>
        /// The scenes of the build, index 0 first, and what builds one by its name.
        /// </summary>
        public static string[] BuildList = new string[0];
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static double time;
        internal static int loadedLevel;
        internal static int? pendingLevel;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static GameObject mouseTarget;
        static string mouseEvent;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        /// <summary>
        /// One frame: Start, mouse callbacks, Update, due coroutines, tweens and sprite animations,
        /// then the pending destroys and the pending scene load.
        /// </summary>
        public static void Frame()
        {
            time += FrameTime;
            // Only Start, Update, OnDestroy and sent messages are ever called. Unlike Unity,
            // Awake, OnEnable, LateUpdate and FixedUpdate never run, so anything a script sets up
            // in Awake stays unset.
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            // Unity finds the pressed object by a ray from the mouse and takes any kind of
            // collider. Here the object given to Press gets the events whenever it has a
            // BoxCollider, wherever the mouse is.
            if (mouseTarget != null && !mouseTarget.destroyed && mouseTarget.GetComponent<BoxCollider>() != null)
            {
                mouseTarget.SendMessage(mouseEvent);
            }
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                if (behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || routine.due <= time + Epsilon)
                {
                    routines.Remove(routine);
                    if (!routine.owner.destroyed)
                    {
                        Resume(routine);
                    }
                }
            }
            iTween.Advance();
            foreach (tk2dSpriteAnimator animator in Components<tk2dSpriteAnimator>())
            {
                animator.Advance();
            }
            foreach (Object obj in doomed.ToArray())
            {
                Remove(obj);
            }
            doomed.Clear();
            if (pendingLevel != null)
            {
                loadedLevel = pendingLevel.Value;
                pendingLevel = null;
                foreach (GameObject obj in objects.ToArray())
                {
                    if (!Kept(obj))
                    {
                        Remove(obj);
                    }
                }
                BuildScene(BuildList[loadedLevel]);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Mouse down on the object, at its position, for one frame; it is held until Release.
        /// </summary>
        public static void Press(GameObject target)
        {
            Input.mousePosition = target.transform.position;
            mouseTarget = target;
            mouseEvent = "OnMouseDown";
            Frame();
            mouseEvent = "OnMouseDrag";
        }

        public static void MoveMouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Frame();
        }

        public static void Release()
        {
            mouseEvent = "OnMouseUp";
            Frame();
            mouseTarget = null;
        }

        public static void HoldKey(KeyCode key)
        {
            keys.Add(key);
            Frame();
            keys.Remove(key);
        }

        /// <summary>
        /// Empties the world and the ad services' state, as a fresh start of the app does.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                Remove(obj);
            }
            routines.Clear();
            doomed.Clear();
            keys.Clear();
            pendingLevel = null;
            mouseTarget = null;
            loadedLevel = 0;
            Cursor.visible = true;
            admob.Admob.Reset();
            Advertisements.Advertisement.Reset();
        }

        internal static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Resume(new Routine { owner = owner, body = body });
        }

        /// <summary>
        /// Calls the parameterless method of that name, whatever its access; a method that returns
        /// IEnumerator is started as a coroutine. An exception is logged, as the engine logs it.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        object result = method.Invoke(behaviour, null);
                        if (result is IEnumerator routine)
                        {
                            behaviour.StartCoroutine(routine);
                        }
                    }
                    catch (TargetInvocationException e)
                    {
                        Report(e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static void Resume(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, null included, waits half a frame and
            // so resumes on the next Frame. Unity instead gives WaitForEndOfFrame,
            // WaitForFixedUpdate and a yielded Coroutine their own timing.
            routine.due = time + (wait != null ? wait.seconds : FrameTime / 2);
            routines.Add(routine);
        }

        static List<T> Components<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components)
                {
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found;
        }

        static bool Kept(GameObject obj)
        {
            for (Transform t = obj.transform; t != null; t = t.parent)
            {
                if (t.gameObject.kept)
                {
                    return true;
                }
            }
            return false;
        }

        static void SendOnDestroy(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Call(behaviour, "OnDestroy");
            }
        }

        static void Remove(Object obj)
        {
            Component component = obj as Component;
            if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                SendOnDestroy(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            if (gameObject.destroyed)
            {
                return;
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Component part in gameObject.components)
            {
                part.destroyed = true;
                SendOnDestroy(part);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
        }
    }
}
