// Stand-in for Unity's bridge to the phone's Java side (AndroidJavaClass, AndroidJavaObject): there
// is no Java here. Calls return the object itself or a default, a static string field reads as its
// own name, and a startActivity call logs the intent's action, type and extras.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        string action, type;
        readonly List<string> extras = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "setAction") action = (string)args[0];
            if (methodName == "setType") type = (string)args[0];
            if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
            return this is T ? (T)(object)this : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidJavaObject intent = args.Length > 0 ? args[0] as AndroidJavaObject : null;
            if (methodName == "startActivity" && intent != null)
            {
                Debug.Log("startActivity " + intent.action + " " + intent.type + " " + string.Join(" ", intent.extras));
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
