// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour with coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }

        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public Collider collider { get { return go.collider; } }
        public Camera camera { get { return go.camera; } }
        public ParticleSystem particleSystem { get { return go.particleSystem; } }
        public GUITexture guiTexture { get { return go.guiTexture; } }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken, isOn, started;
        internal int order;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Engine.Refresh(go, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + name + " is inactive");
                return null;
            }
            Coroutine c = new Coroutine(routine);
            routines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = null;
            Engine.Call(this, methodName, null, r => routine = r as IEnumerator);
            return StartCoroutine(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines) c.done = true;
            routines.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal bool done;
        int resumeFrame;
        float resumeTime;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal bool Ready { get { return !done && Time.frameCount >= resumeFrame && Time.time >= resumeTime; } }

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            resumeFrame = Time.frameCount + 1;
            // Only WaitForSeconds holds a routine for longer than one frame, so any other yielded
            // value, another Coroutine included, resumes it next frame, unlike Unity, which waits
            // for a yielded coroutine to finish.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeTime = wait != null ? Time.time + wait.seconds : 0f;
        }
    }

    /// <summary>
    /// Nothing reads this attribute, so AddComponent adds no required component, unlike Unity,
    /// which adds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public sealed class SerializeField : Attribute { }
}
