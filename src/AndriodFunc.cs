/*
 * Calls Java methods on an Android activity from Unity. init stores the activity's class name, and
 * each call reads that class's static currentActivity field and invokes the named method on it
 * with the given arguments. Neither overload does anything until init has received a non-empty
 * name, and any exception is caught, so the generic overload then returns default(T).
 */
using System;

using UnityEngine;


public class AndriodFunc {
    /*
     * 获取Actitity中的成员变量
     * aaa:this.currentActivity = this;
     * */
    private const string objName = "currentActivity";
    private static bool isEditor = false;
    
    private static String activityName = null;
    
    public static void init(String activityNameA) {
        activityName = activityNameA;
    }
    
    /// <summary>
    /// The AndroidJavaClass and AndroidJavaObject wrappers are created and disposed on every call.
    /// T must match the Java method's return type for Call&lt;T&gt; to succeed.
    /// </summary>
    public static T call<T>(string funcName, params object[] os) {
        try {
            
            if (! isEditor && !String.IsNullOrEmpty(activityName)) {
                using (AndroidJavaClass ajc = new AndroidJavaClass(activityName)) {
                    using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>(objName)) {
                        return ajo.Call<T>(funcName, os);
                    }
                }
            } else {
                
            }
        } catch (Exception e) {
            
        }
        return default(T);
    }
    
    public static void call(string funcName, params object[] os) {
        try {

            if (! isEditor) {
                if (!String.IsNullOrEmpty(activityName)) {
                    using (AndroidJavaClass ajc = new AndroidJavaClass(activityName)) {
                        using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>(objName)) {
                            ajo.Call(funcName, os);
                        }
                    }
                } else {
                    
                }
            } else {
            }
        } catch (Exception e) {
            

        }
    }
}
