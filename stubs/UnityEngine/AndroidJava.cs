// Stand-in for the Unity engine's Android bridge AndroidJavaClass/AndroidJavaObject (Unity 4.x/5.0 API). There
// is no Java VM (device SDKs are not here): each Call and GetStatic is recorded in AndroidJavaObject.Calls for the
// host to read, and answers with the type's default (GetStatic<AndroidJavaObject> gives a new recording object
// named "<class>.<field>", e.g. "com.unity3d.player.UnityPlayer.currentActivity"); Host.AndroidCall lets the host
// answer a call as the device's native code would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// One recorded call: the Java object/class name, the method or field, and the arguments.
        public sealed class Record
        {
            public string target;
            public string member;
            public object[] args;

            public override string ToString()
            {
                return target + "." + member + "(" + string.Join(", ", args ?? new object[0]) + ")";
            }
        }

        /// Every Call and GetStatic so far, in order (cleared by Host.Reset).
        public static readonly List<Record> Calls = new List<Record>();

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Add(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            Add(fieldName, new object[0]);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }

        public void Dispose()
        {
        }

        void Add(string member, object[] args)
        {
            var r = new Record { target = className, member = member, args = args ?? new object[0] };
            lock (Calls) Calls.Add(r);
            if (Host.AndroidCall != null) Host.AndroidCall(r);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
