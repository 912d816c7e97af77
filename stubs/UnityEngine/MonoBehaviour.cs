// Stand-in for the Unity engine's MonoBehaviour and its coroutine/yield types (Unity 4.x/5.0 API):
// StartCoroutine (an IEnumerator, or a method by name), StopCoroutine by name, StopAllCoroutines, Invoke,
// InvokeRepeating, CancelInvoke; YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation.
// The messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, and any name
// given to SendMessage/Invoke) are found by name through reflection, public or private, and sent by the
// player loop in Host.
//
// A coroutine runs at once up to its first yield, then resumes in the frames after: `yield return null` (or
// any other value) the next frame; WaitForSeconds after that many game seconds (scaled by Time.timeScale);
// WaitForEndOfFrame at the end of the frame; a WWW or AsyncOperation once isDone; a Coroutine once it ends;
// a nested IEnumerator runs as part of this coroutine. Coroutines stop when the object is deactivated or
// destroyed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awakened;
        internal bool m_live;
        internal bool m_started;

        public MonoBehaviour()
        {
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartNamed(routine, null);
        }

        /// Starts the method with that name (it returns IEnumerator); StopCoroutine(methodName) can stop it.
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = Host.CallByName(this, methodName, value, value != null, true);
            IEnumerator e = r as IEnumerator;
            if (e == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartNamed(e, methodName);
        }

        Coroutine StartNamed(IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if ((object)gameObject == null || !gameObject.activeInHierarchy || m_destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            Host.coroutines.Add(co);
            Host.Step(co);
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in Host.coroutines.ToArray())
                if ((object)co.owner == this && co.methodName == methodName) co.done = true;
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }

        /// Calls the method with that name after time game seconds.
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.InvokeEntry(this, methodName, Time.time + (double)time, 0f));
        }

        /// Calls the method after time game seconds, then every repeatRate seconds.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0f) repeatRate = 0.00001f;
            Host.invokes.Add(new Host.InvokeEntry(this, methodName, Time.time + (double)time, repeatRate));
        }

        public void CancelInvoke()
        {
            foreach (Host.InvokeEntry e in Host.invokes)
                if ((object)e.owner == this) e.cancelled = true;
        }
    }

    public class YieldInstruction
    {
    }

    /// A running coroutine; yield it to wait until it ends.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal double waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
        public WaitForEndOfFrame()
        {
        }
    }

    /// A scene load in progress (Application.LoadLevelAsync) or a finished unload (Resources.UnloadUnusedAssets).
    /// A load reaches progress 0.9 over a few frames, then switches the scene at the end of a frame once
    /// allowSceneActivation is true; then isDone is true and progress 1.
    public class AsyncOperation : YieldInstruction
    {
        internal string level;

        public bool isDone { get; internal set; }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}
