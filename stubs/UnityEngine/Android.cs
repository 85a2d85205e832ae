// Stand-in for Unity's Android bridge: one activity that prints each call, answers queries with defaults, and answers every payment unpaid.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
            if (methodName == "pay_startPay")
            {
                GameObject callBack = GameObject.Find("_OSCallBack");
                if (callBack != null) callBack.SendMessage("onPayFail", SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Always returns default(T) after printing, unlike Unity, which returns whatever the Java
        /// method gave back.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();

        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName)
        {
            return fieldName == "currentActivity" ? (T)(object)activity : default(T);
        }
    }
}
