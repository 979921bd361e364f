// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass). A Java class is the C# class
// of the same full name among these stand-ins; calls and static fields reach it by reflection.
using System;
using System.Linq;

namespace UnityEngine {
    public class AndroidJavaObject {
        readonly object peer;

        public AndroidJavaObject(string className, params object[] args) : this(Activator.CreateInstance(JavaClass(className), args)) {
        }

        internal AndroidJavaObject(object peer) {
            this.peer = peer;
        }

        internal static Type JavaClass(string className) {
            return Type.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void Call(string methodName, params object[] args) {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args) {
            return (T)Invoke(methodName, args);
        }

        object Invoke(string methodName, object[] args) {
            // A method is chosen by name and argument count only. Unity matches the whole Java
            // signature built from the argument types.
            var method = peer.GetType().GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            return method.Invoke(peer, args.Select(a => a is AndroidJavaObject javaObject ? javaObject.peer : a).ToArray());
        }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        readonly Type javaClass;

        public AndroidJavaClass(string className) : base((object)null) {
            javaClass = JavaClass(className);
        }

        public T GetStatic<T>(string fieldName) {
            object value = javaClass.GetField(fieldName).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
    }
}

namespace java.util {
    public class HashMap {
        public readonly System.Collections.Generic.Dictionary<object, object> entries = new System.Collections.Generic.Dictionary<object, object>();

        public object put(object key, object value) {
            entries.TryGetValue(key, out var previous);
            entries[key] = value;
            return previous;
        }
    }
}
