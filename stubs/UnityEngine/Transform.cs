// Stand-in for Unity's Transform: the hierarchy, positions and scales (no rotation).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        internal Vector3 mLocalPosition = Vector3.zero;
        internal Vector3 mLocalScale = Vector3.one;

        public Transform parent { get { return mParent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.mParent != null) t = t.mParent; return t; } }
        public int childCount { get { return mChildren.Count; } }
        public Transform GetChild(int iIndex) { return mChildren[iIndex]; }
        public IEnumerator GetEnumerator() { return mChildren.ToList().GetEnumerator(); }

        public void SetParent(Transform iParent) { SetParent(iParent, true); }
        public void SetParent(Transform iParent, bool iWorldPositionStays)
        {
            Vector3 world = position, scale = lossyScale;
            if (mParent != null) mParent.mChildren.Remove(this); else Engine.sRoots.Remove(gameObject);
            mParent = iParent;
            if (mParent != null) mParent.mChildren.Add(this); else Engine.sRoots.Add(gameObject);
            if (iWorldPositionStays)
            {
                position = world;
                Vector3 p = mParent == null ? Vector3.one : mParent.lossyScale;
                mLocalScale = new Vector3(Div(scale.x, p.x), Div(scale.y, p.y), Div(scale.z, p.z));
            }
            Engine.Refresh(gameObject);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Transform Find(string iPath)
        {
            Transform t = this;
            foreach (string part in iPath.Split('/'))
            {
                t = t.mChildren.FirstOrDefault(c => c.name == part && !c.IsDestroyed());
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string iPath) { return Find(iPath); }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }
        public Vector3 position
        {
            // No rotation is composed here. In Unity, a parent's rotation also turns its
            // children's world positions, so results match Unity only while every rotation is
            // zero.
            get { return mParent == null ? mLocalPosition : mParent.position + Vector3.Scale(mParent.lossyScale, mLocalPosition); }
            set
            {
                if (mParent == null) { mLocalPosition = value; return; }
                Vector3 s = mParent.lossyScale, d = value - mParent.position;
                mLocalPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }

        public void Translate(Vector3 iBy) { position = position + iBy; }
        public void Translate(float iX, float iY, float iZ) { Translate(new Vector3(iX, iY, iZ)); }
    }
}
