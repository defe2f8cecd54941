// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass, JavaVM).
// There is no Java VM here: each call is recorded in Calls and answers nothing, so a payment is
// never reported paid.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made on any Java object, as "Class.method(args)".</summary>
        public static readonly List<string> Calls = new List<string>();

        public readonly string className;

        public override string ToString() { return className; }

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("new", args);
        }

        protected void Record(string method, object[] args)
        {
            Calls.Add(className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }

        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return default(T); }

        /// <summary>An object handle stands for the field; a value field answers its default.</summary>
        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class JavaVM
    {
        public static int AttachCurrentThread() { AndroidJavaObject.Calls.Add("JavaVM.AttachCurrentThread()"); return 0; }
    }
}
