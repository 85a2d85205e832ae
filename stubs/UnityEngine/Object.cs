// Stand-in for UnityEngine.Object: names, Unity's null for destroyed objects, Instantiate and Destroy.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj) { Engine.DestroyLater(obj); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        /// <summary>
        /// Empty, so Engine.Reset still destroys the object, unlike Unity, which keeps it across
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        /// <summary>The components of type T on the scene's active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component { return Engine.LiveComponents<T>(); }
    }
}
