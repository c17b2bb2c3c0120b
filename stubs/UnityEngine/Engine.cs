// Not part of Unity: the frame loop that Unity's player runs, for the host and the tests. Frame()
// runs one frame, Run(seconds) runs frames for that long, Clear() empties the scene between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Coroutine> invokes = new List<Coroutine>();
        static int building;
        static float fixedTime;

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameLength());
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            // Time advances by a fixed step, 1/targetFrameRate or 1/60 s, not by the real elapsed
            // time as in Unity.
            Time.Advance(FrameLength());
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
            {
                if (!Runs(b)) continue;
                b.started = true;
                Call(b, "Start");
            }
            Time.inFixedUpdate = true;
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                CallAll("FixedUpdate");
            }
            Time.inFixedUpdate = false;
            CallAll("Update");
            foreach (Coroutine c in coroutines.ToList()) if (Due(c)) Step(c);
            foreach (Coroutine c in invokes.ToList())
            {
                if (c.owner == null) invokes.Remove(c);
                else if (Due(c)) { invokes.Remove(c); Call(c.owner, c.methodName); }
            }
            CallAll("LateUpdate");
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
        }

        public static void Clear()
        {
            foreach (GameObject o in roots.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            building = 0;
            fixedTime = 0;
            Time.Reset();
            Application.targetFrameRate = -1;
        }

        /// <summary>The active root objects of the scene, for the host's show.</summary>
        public static List<GameObject> Roots() { return roots.Where(o => o.activeSelf).ToList(); }

        static float FrameLength() { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60; }

        static bool Runs(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.activeInHierarchy; }

        static bool Due(Coroutine c) { return Time.frameCount > c.frame && Time.time >= c.resumeAt; }

        static void CallAll(string method)
        {
            foreach (MonoBehaviour b in Live().Where(b => b.started).ToList()) if (Runs(b)) Call(b, method);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(Tree).Where(o => o.activeInHierarchy);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return roots.ToList().SelectMany(Tree).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static IEnumerable<GameObject> Tree(GameObject o)
        {
            yield return o;
            foreach (Transform child in o.transform)
                foreach (GameObject d in Tree(child.gameObject)) yield return d;
        }

        internal static GameObject Build(Func<GameObject> recipe)
        {
            building++;
            GameObject root;
            try { root = recipe(); }
            finally { building--; }
            AwakeAll(root);
            return root;
        }

        internal static void AwakeAll(GameObject o)
        {
            foreach (GameObject d in Tree(o).Where(d => d.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>().ToList()) Awake(b);
        }

        internal static void Awake(Component component)
        {
            if (building > 0 || !(component is MonoBehaviour b) || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy) return;
            try { if (!c.routine.MoveNext()) return; }
            catch (Exception e) { Console.WriteLine(e); return; }
            c.frame = Time.frameCount;
            // Only WaitForSeconds delays; any other yielded value, WaitForEndOfFrame included,
            // resumes on the next frame, unlike Unity, which resumes WaitForEndOfFrame late in the
            // same frame.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            coroutines.Add(c);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                ((Component)o).gameObject.components.Remove((Component)o);
                o.destroyed = true;
                return;
            }
            foreach (GameObject d in Tree(go).ToList())
            {
                foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>()) if (b.awoken) Call(b, "OnDestroy");
                foreach (Component c in d.components) c.destroyed = true;
                d.destroyed = true;
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        // As in Unity, an exception in a script's message is printed and the frame goes on.
        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo method = Method(b.GetType(), name);
            if (method == null || method.DeclaringType == typeof(MonoBehaviour)) return;
            try { method.Invoke(b, null); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
