// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour): only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int sNextID;
        internal readonly int mID = ++sNextID;
        internal bool mDestroyed;
        string mName = "";

        public virtual string name { get { return mName; } set { mName = value; } }
        internal virtual bool IsDestroyed() { return mDestroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed();
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed();
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && this == null; }
        public override int GetHashCode() { return mID; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object iObject) { Destroy(iObject, 0f); }
        public static void Destroy(Object iObject, float iDelay)
        {
            if (ReferenceEquals(iObject, null)) return;
            if (iDelay > 0f) { Engine.Later(iDelay, () => Engine.QueueDestroy(iObject)); return; }
            Engine.QueueDestroy(iObject);
        }
        public static void DestroyObject(Object iObject) { Destroy(iObject); }
        public static void DestroyImmediate(Object iObject) { Engine.DestroyNow(iObject); }
        public static void DontDestroyOnLoad(Object iObject)
        {
            GameObject go = iObject as GameObject ?? (iObject as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.mKeep = true;
        }

        public static Object Instantiate(Object iOriginal) { return Engine.Clone(iOriginal, null); }
        public static T Instantiate<T>(T iOriginal) where T : Object { return (T)Engine.Clone(iOriginal, null); }

        public static Object FindObjectOfType(Type iType) { return Engine.FindObjects(iType).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type iType) { return Engine.FindObjects(iType).ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal bool mAsset;     // the root of a prefab laid out by the start: never in the scene
        internal bool mKeep;      // kept across LoadLevel (DontDestroyOnLoad)
        internal bool mWasActive; // activeInHierarchy as the life cycle last saw it
        /// <summary>
        /// Any int is accepted here, while Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// This plain field takes any string, while Unity throws when the tag set is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string iName)
        {
            name = iName;
            mComponents.Add(new Transform { mGameObject = this });
            Engine.sRoots.Add(this);
        }
        public GameObject(string iName, params Type[] iComponents) : this(iName)
        {
            foreach (Type t in iComponents) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)mComponents[0]; } }
        public bool activeSelf { get { return mActiveSelf; } }
        public bool activeInHierarchy { get { return mActiveSelf && (transform.parent == null ? !IsAssetRoot() : transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        bool IsAssetRoot() { return mAsset; }
        internal bool InScene { get { return !transform.root.gameObject.mAsset && !mDestroyed; } }

        public void SetActive(bool iValue)
        {
            if (mActiveSelf == iValue) return;
            mActiveSelf = iValue;
            Engine.Refresh(this);
        }

        public Component AddComponent(Type iType)
        {
            foreach (RequireComponent r in iType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            Component c = (Component)Activator.CreateInstance(iType, true);
            c.mGameObject = this;
            mComponents.Add(c);
            Engine.Refresh(this);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type iType) { return mComponents.FirstOrDefault(c => !c.mDestroyed && iType.IsInstanceOfType(c)); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type iType) { return mComponents.Where(c => !c.mDestroyed && iType.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return mComponents.Where(c => !c.mDestroyed && c is T).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool iIncludeInactive) { return GetComponentsInChildren(typeof(T), iIncludeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type iType, bool iIncludeInactive)
        {
            var list = new List<Component>();
            foreach (GameObject go in Engine.Walk(this))
                if (iIncludeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents(iType));
            return list.ToArray();
        }

        public void SendMessage(string iMethod) { SendMessage(iMethod, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string iMethod, object iValue) { SendMessage(iMethod, iValue, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string iMethod, SendMessageOptions iOptions) { SendMessage(iMethod, null, iOptions); }
        public void SendMessage(string iMethod, object iValue, SendMessageOptions iOptions)
        {
            bool received = false;
            foreach (MonoBehaviour b in mComponents.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(b, iMethod, iValue, true);
            if (!received && iOptions == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + iMethod + " has no receiver on " + name);
        }

        public static GameObject Find(string iName)
        {
            if (iName.Contains("/"))
            {
                string[] parts = iName.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in Engine.SceneRoots())
                    if (root.name == parts[0] && root.activeInHierarchy)
                    {
                        Transform t = root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Engine.SceneRoots().SelectMany(Engine.Walk).FirstOrDefault(g => g.name == iName && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal override bool IsDestroyed() { return mDestroyed || mGameObject == null || mGameObject.mDestroyed; }

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

        public Component GetComponent(Type iType) { return mGameObject.GetComponent(iType); }
        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type iType) { return mGameObject.GetComponents(iType); }
        public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool iIncludeInactive) { return mGameObject.GetComponentsInChildren<T>(iIncludeInactive); }
        public void SendMessage(string iMethod) { mGameObject.SendMessage(iMethod); }
        public void SendMessage(string iMethod, object iValue) { mGameObject.SendMessage(iMethod, iValue); }
        public void SendMessage(string iMethod, object iValue, SendMessageOptions iOptions) { mGameObject.SendMessage(iMethod, iValue, iOptions); }
        public void SendMessage(string iMethod, SendMessageOptions iOptions) { mGameObject.SendMessage(iMethod, iOptions); }

        // Engine-made components (renderers, animations, sounds) advance here each frame.
        internal virtual void EngineUpdate() { }
        // Engine-made components rebuild their own state after Instantiate copied their fields.
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;
        public bool enabled
        {
            get { return mEnabled; }
            set { if (mEnabled == value) return; mEnabled = value; if (mGameObject != null) Engine.Refresh(mGameObject); }
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator mRoutine;
        internal MonoBehaviour mOwner;
        internal bool mDone;
        internal object mWaitFor;
        internal float mWaitUntil;
        internal int mFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken, mStarted, mEnabledCalled;
        internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator iRoutine) { return Engine.StartCoroutine(this, iRoutine); }
        public Coroutine StartCoroutine(string iMethod) { return StartCoroutine(iMethod, null); }
        public Coroutine StartCoroutine(string iMethod, object iValue)
        {
            // A method name that matches nothing leaves m null, so the Invoke below throws
            // NullReferenceException, whereas Unity logs an error that the coroutine could not be
            // started instead of throwing.
            MethodInfo m = Engine.FindMethod(GetType(), iMethod, iValue == null ? 0 : 1);
            return StartCoroutine((IEnumerator)m.Invoke(this, iValue == null ? null : new[] { iValue }));
        }

        public void Invoke(string iMethod, float iDelay) { Engine.Later(iDelay, () => { if (this) Engine.Call(this, iMethod, null, false); }, this, iMethod); }
        public void CancelInvoke(string iMethod) { Engine.CancelInvoke(this, iMethod); }
    }
}
