// Stand-in for UnityEngine.Transform: hierarchy, local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Transform parentTrans;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 lossyScale
        {
            get { return parentTrans == null ? localScl : Vector3.Scale(parentTrans.lossyScale, localScl); }
        }

        public Vector3 position
        {
            get { return parentTrans == null ? localPos : parentTrans.TransformPoint(localPos); }
            set { localPos = parentTrans == null ? value : parentTrans.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTrans == null ? localRot : parentTrans.rotation * localRot; }
            set { localRot = parentTrans == null ? value : Quaternion.Inverse(parentTrans.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            // Only a setter exists here; Unity's eulerAngles can also be read.
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTrans; }
            set
            {
                Vector3 pos = position;
                Quaternion rot = rotation;
                Vector3 scale = lossyScale;
                if (parentTrans != null) parentTrans.children.Remove(this);
                parentTrans = value;
                if (value != null) value.children.Add(this);
                position = pos;
                rotation = rot;
                localScl = value == null ? scale : Vector3.Divide(scale, value.lossyScale);
                Engine.Refresh(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Vector3.Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale);
        }

        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        internal void Detach()
        {
            if (parentTrans != null) parentTrans.children.Remove(this);
            parentTrans = null;
        }

        internal void SetParentLocal(Transform newParent)
        {
            parentTrans = newParent;
            newParent.children.Add(this);
        }
    }
}
