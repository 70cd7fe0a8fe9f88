// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy, AndroidJavaRunnable).
// In place of JNI it reaches the C# stand-ins of the Java classes in the namespace UnityEngine.AndroidDevice,
// found by the last part of the Java class name, and calls their members of the same name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly Type type;
        readonly object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public AndroidJavaObject(string className, params object[] args)
            : this(FindClass(className), null)
        {
            target = Activator.CreateInstance(type, Unwrap(args));
        }

        internal static AndroidJavaObject Wrap(object target)
        {
            return new AndroidJavaObject(target.GetType(), target);
        }

        internal static Type FindClass(string className)
        {
            string name = className.Substring(className.LastIndexOf('.') + 1).Replace('$', '+');
            Type found = typeof(AndroidJavaObject).Assembly.GetType("UnityEngine.AndroidDevice." + name);
            if (found == null)
                throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
            return found;
        }

        static object[] Unwrap(object[] args)
        {
            return args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray();
        }

        static T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)(value == null ? null : Wrap(value));
            if (typeof(T) == typeof(AndroidJavaObject[]))
                return (T)(object)((Array)value).Cast<object>().Select(Wrap).ToArray();
            return (T)value;
        }

        object Invoke(string methodName, object[] args)
        {
            // Overloads are told apart only by parameter count here, while Unity matches the full
            // JNI signature.
            MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            return method.Invoke(target, Unwrap(args));
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        public T Get<T>(string fieldName)
        {
            return Convert<T>(type.GetField(fieldName).GetValue(target));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Convert<T>(type.GetField(fieldName).GetValue(null));
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose releases the JNI reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(FindClass(className), null)
        {
        }
    }

    /// <summary>
    /// A C# implementation of a Java interface: Java's calls of the interface reach Invoke.
    /// </summary>
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface)
        {
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            // The method's result is dropped and null is returned, whereas Unity's proxy hands the
            // result back to Java.
            GetType().GetMethod(methodName).Invoke(this, args);
            return null;
        }
    }
}
