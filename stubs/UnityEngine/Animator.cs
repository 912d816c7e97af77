// Stand-in for the Unity engine's Animator and legacy Animation components (Unity 4.x/5.0 API). Nothing is
// animated: Animator keeps the parameters scripts set (readable back), Animation keeps its play state.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
        /// A trigger is a bool that stays set until ResetTrigger (no state machine consumes it here).
        public void SetTrigger(string name) { bools[name] = true; }
        public void ResetTrigger(string name) { bools[name] = false; }
    }

    public class Animation : Behaviour
    {
        /// Length in seconds of the (absent) clip: a non-looping Play ends after it.
        public const float ClipLength = 1f;

        bool playing;
        float startTime;

        public WrapMode wrapMode { get; set; }

        /// True from Play until Stop; a clip that does not loop or ping-pong also ends ClipLength game seconds after Play.
        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever) return true;
                return Time.time - startTime < ClipLength;
            }
        }

        public bool Play()
        {
            playing = true;
            startTime = Time.time;
            return true;
        }

        public void Stop() { playing = false; }
    }
}
