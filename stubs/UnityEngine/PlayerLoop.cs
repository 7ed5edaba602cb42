// Engine stand-in (Unity is not rebuilt): the frame loop that plays the engine's part. It keeps
// the live objects, calls the script messages in Unity's order, runs coroutines and destroys
// objects at the end of the frame. The player (and the tests) drive it: RunFrame, Run,
// RunUntilQuit, SendPause, Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static string s_RootFolder = AppDomain.CurrentDomain.BaseDirectory;
        internal static bool s_QuitRequested;

        /// <summary>
        /// The folder that holds the application's data, streaming assets, persistent and cache
        /// folders; setting it makes it the working directory too.
        /// </summary>
        public static string RootFolder
        {
            get { return s_RootFolder; }
            set
            {
                s_RootFolder = Path.GetFullPath(value);
                Directory.CreateDirectory(s_RootFolder);
                Directory.SetCurrentDirectory(s_RootFolder);
            }
        }

        /// <summary>Runs one frame: Start, FixedUpdate steps, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void RunFrame()
        {
            Time.Advance();
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.BeginFixedStep();
                ForEachBehaviour("FixedUpdate");
                ResumeCoroutines(c => c.m_Wait is WaitForFixedUpdate);
                Time.EndFixedStep();
                RunStarts();
            }
            ForEachBehaviour("Update");
            ResumeCoroutines(IsReadyAfterUpdate);
            ForEachBehaviour("LateUpdate");
            // WaitForEndOfFrame coroutines resume here, after LateUpdate and before
            // ProcessDestroys, with no rendering in between. In Unity they resume only after every
            // camera and the GUI have rendered, and by then objects destroyed during Update are
            // already gone. Here, objects whose destruction is due this frame are still live when
            // these coroutines run.
            ResumeCoroutines(c => c.m_Wait is WaitForEndOfFrame);
            ProcessDestroys();
        }

        /// <summary>Runs the given number of frames, or fewer if Application.Quit is called.</summary>
        public static int Run(int frames)
        {
            int count = 0;
            while (count < frames && !s_QuitRequested)
            {
                RunFrame();
                count++;
            }
            return count;
        }

        /// <summary>Runs frames until Application.Quit (or maxFrames when it is positive), then quits.</summary>
        public static int RunUntilQuit(int maxFrames)
        {
            int count = 0;
            while (!s_QuitRequested && (maxFrames <= 0 || count < maxFrames))
            {
                RunFrame();
                count++;
            }
            Quit();
            return count;
        }

        /// <summary>Sends OnApplicationQuit, then destroys every object (OnDisable, OnDestroy).</summary>
        public static void Quit()
        {
            ForEachBehaviour("OnApplicationQuit");
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            s_PendingDestroy.Clear();
        }

        public static void SendPause(bool paused)
        {
            ForEachBehaviour("OnApplicationPause", paused);
        }

        /// <summary>Forgets every object, coroutine and the clock: a fresh world (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_PendingDestroy.Clear();
            s_QuitRequested = false;
            Time.Restart();
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed)
                {
                    yield return go;
                }
            }
        }

        internal static IEnumerable<Object> FindLive(Type type, bool activeOnly)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (activeOnly && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                    continue;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    {
                        yield return c;
                    }
                }
            }
        }

        // Destroys the objects that are not kept across scene loads (SceneManager).
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
        }

        private static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    Behaviour b = c as Behaviour;
                    if (b != null)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        private static void RunStarts()
        {
            foreach (Behaviour b in Behaviours())
            {
                if (!b.m_Started && b.m_Awoken && !b.m_Destroyed && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    object result = SendMessage(b, "Start");
                    IEnumerator routine = result as IEnumerator;
                    MonoBehaviour mb = b as MonoBehaviour;
                    if (routine != null && mb != null)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
        }

        private static void ForEachBehaviour(string message, params object[] args)
        {
            foreach (Behaviour b in Behaviours())
            {
                if (!b.m_Destroyed && b.isActiveAndEnabled && (b.m_Started || message.StartsWith("OnApplication", StringComparison.Ordinal)))
                {
                    SendMessage(b, message, args);
                }
            }
        }

        internal static void Activate(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                SendMessage(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && b.m_Enabled && !c.m_Destroyed && c.m_GameObject.activeInHierarchy)
            {
                SendMessage(c, "OnEnable");
            }
        }

        internal static void Deactivate(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.m_Awoken && b.m_Enabled && !c.m_Destroyed)
            {
                SendMessage(c, "OnDisable");
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
            }
        }

        internal static void ApplyActivation(List<GameObject> subtree, List<GameObject> wasActive)
        {
            foreach (GameObject go in subtree)
            {
                bool now = go.activeInHierarchy;
                bool was = wasActive.Contains(go);
                if (now && !was)
                {
                    go.ActivateComponents();
                }
                else if (!now && was)
                {
                    go.DeactivateComponents();
                }
            }
        }

        /// <summary>Calls a message by name, public or not, with or without its argument.</summary>
        internal static object SendMessage(Component target, string message, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                object[] parameters = method.GetParameters().Length == 0 ? null : args;
                return method.Invoke(target, parameters);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            Dictionary<string, MethodInfo> methods;
            if (!s_Messages.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                s_Messages[type] = methods;
            }
            MethodInfo found;
            if (methods.TryGetValue(message, out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length <= 1 && !m.IsAbstract)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[message] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            Step(coroutine);
            if (!coroutine.m_Done)
            {
                s_Coroutines.Add(coroutine);
            }
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            s_Coroutines.RemoveAll(c => c.m_Owner == (object)owner && match(c));
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        private static void Step(Coroutine c)
        {
            while (true)
            {
                if (c.m_Stack.Count == 0)
                {
                    c.m_Done = true;
                    return;
                }
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.m_Stack.Clear();
                    c.m_Done = true;
                    return;
                }
                if (!more)
                {
                    c.m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    c.m_Stack.Push(nested);
                    continue;
                }
                c.m_Wait = current;
                c.m_WaitFrame = Time.frameCount;
                WaitForSeconds seconds = current as WaitForSeconds;
                if (seconds != null)
                {
                    c.m_ResumeTime = Time.time + seconds.m_Seconds;
                }
                return;
            }
        }

        private static bool IsReadyAfterUpdate(Coroutine c)
        {
            object wait = c.m_Wait;
            if (wait is WaitForEndOfFrame || wait is WaitForFixedUpdate)
            {
                return false;
            }
            if (c.m_WaitFrame >= Time.frameCount)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= c.m_ResumeTime;
            }
            Coroutine other = wait as Coroutine;
            if (other != null)
            {
                return other.m_Done || !s_Coroutines.Contains(other);
            }
            if (wait != null)
            {
                PropertyInfo isDone = wait.GetType().GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
                if (isDone != null && isDone.PropertyType == typeof(bool))
                {
                    return (bool)isDone.GetValue(wait, null);
                }
            }
            return true;
        }

        private static void ResumeCoroutines(Predicate<Coroutine> ready)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!s_Coroutines.Contains(c))
                {
                    continue;
                }
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                {
                    s_Coroutines.Remove(c);
                    continue;
                }
                if (!ready(c))
                {
                    continue;
                }
                Step(c);
                if (c.m_Done)
                {
                    s_Coroutines.Remove(c);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            foreach (KeyValuePair<Object, float> pending in s_PendingDestroy)
            {
                if (ReferenceEquals(pending.Key, obj))
                {
                    return;
                }
            }
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void ProcessDestroys()
        {
            foreach (KeyValuePair<Object, float> pending in s_PendingDestroy.ToArray())
            {
                if (pending.Value <= Time.time)
                {
                    s_PendingDestroy.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                DestroyGameObject(go);
            }
            else if (component != null)
            {
                if (component is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + component.name + "'.");
                    return;
                }
                if (component.m_GameObject.activeInHierarchy)
                {
                    Deactivate(component);
                }
                DestroyComponent(component);
                component.m_GameObject.m_Components.Remove(component);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            List<GameObject> subtree = new List<GameObject>();
            go.transform.CollectObjects(subtree);
            foreach (GameObject member in subtree)
            {
                if (member.activeInHierarchy)
                {
                    member.DeactivateComponents();
                }
            }
            foreach (GameObject member in subtree)
            {
                foreach (Component c in member.m_Components.ToArray())
                {
                    DestroyComponent(c);
                }
            }
            Transform parent = go.transform.parent;
            if (parent != null)
            {
                parent.m_Children.Remove(go.transform);
            }
            foreach (GameObject member in subtree)
            {
                member.m_Destroyed = true;
                s_Objects.Remove(member);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            if (c.m_Awoken)
            {
                SendMessage(c, "OnDestroy");
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
            }
            c.m_Destroyed = true;
        }
    }
}
