// Stand-in for Unity's MonoBehaviour, Coroutine and WaitForSeconds: coroutines by value or by name,
// and Invoke, all run by the frame loop in Engine.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        // By name, a method without parameters is called without the value, and one that returns no
        // IEnumerator is just called.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Engine.Method(GetType(), methodName);
            object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            return result is IEnumerator routine ? StartCoroutine(routine) : null;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Coroutine { owner = this, methodName = methodName, resumeAt = Time.time + time, frame = Time.frameCount });
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal float resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
