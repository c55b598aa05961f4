// Stand-in for the game engine (UnityEngine): AndroidJavaClass/AndroidJavaObject, the bridge to the phone's Java code. There is no Java here: calls are logged, return the type's default, and do nothing (a payment request is never made).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject(" + m_className + ").Call " + methodName + " (no Java here: nothing done)");
        }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject(" + m_className + ").Call " + methodName + " (no Java here: default value)");
            return Default<ReturnType>();
        }
        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Call<ReturnType>(methodName, args); }
        public FieldType Get<FieldType>(string fieldName) { return Default<FieldType>(); }
        public void Set<FieldType>(string fieldName, FieldType val) { }
        public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(); }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { }

        // A Java object asked for stands in as another empty bridge object, so chained calls reach the log.
        static T Default<T>()
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(typeof(T).Name);
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
