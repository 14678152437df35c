// Stand-in for the Unity engine's player loop: life cycle, frames, coroutines, Invoke, destruction, Instantiate and level loading, driven by the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> sRoots = new List<GameObject>();
        static readonly List<Object> sDestroyQueue = new List<Object>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<Timer> sTimers = new List<Timer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
        static int sSuspend;
        static string sPendingLevel;

        /// <summary>Builds the named scene's objects; set by the start.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Errors thrown by the game's callbacks, logged as Unity logs them.</summary>
        public static int ErrorCount;
        public static int FrameCount;
        /// <summary>The label of the OnGUI button the start presses in the next frame.</summary>
        public static string PressedGuiButton;

        class Timer { public float Due; public Action Run; public MonoBehaviour Owner; public string Name; }

        internal static IEnumerable<GameObject> SceneRoots() { return sRoots.Where(g => !g.mAsset && !g.mDestroyed).ToList(); }

        internal static IEnumerable<GameObject> Walk(GameObject iRoot)
        {
            yield return iRoot;
            foreach (Transform child in iRoot.transform.mChildren.ToList())
                foreach (GameObject go in Walk(child.gameObject)) yield return go;
        }

        internal static IEnumerable<Object> FindObjects(Type iType)
        {
            foreach (GameObject go in SceneRoots().SelectMany(Walk))
            {
                if (!go.activeInHierarchy) continue;
                if (iType.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.GetComponents(iType)) yield return c;
            }
        }

        /// <summary>All behaviours of the scene, in hierarchy order.</summary>
        public static List<MonoBehaviour> Behaviours()
        {
            // Messages reach behaviours in hierarchy order here, while Unity promises no order
            // across scripts unless an execution order is set for them.
            return SceneRoots().SelectMany(Walk).SelectMany(g => g.mComponents.OfType<MonoBehaviour>()).ToList();
        }

        internal static MethodInfo FindMethod(Type iType, string iName, int iArgs)
        {
            var key = (iType, iName, iArgs);
            if (sMethods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = iType; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == iName && m.GetParameters().Length == iArgs);
                if (found != null) break;
            }
            sMethods[key] = found;
            return found;
        }

        /// <summary>Calls a message method on a behaviour, with or without its one argument; true when it has one.</summary>
        internal static bool Call(MonoBehaviour iTarget, string iName, object iValue, bool iWithValue)
        {
            MethodInfo m = null;
            object[] args = null;
            if (iWithValue && iValue != null) m = FindMethod(iTarget.GetType(), iName, 1);
            if (m != null)
            {
                Type p = m.GetParameters()[0].ParameterType;
                object value = iValue;
                if (value != null && !p.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, p.IsEnum ? Enum.GetUnderlyingType(p) : p);
                if (p.IsEnum && value != null && !(value is Enum)) value = Enum.ToObject(p, value);
                args = new[] { value };
            }
            else m = FindMethod(iTarget.GetType(), iName, 0);
            if (m == null) return false;
            object result = Guard(() => m.Invoke(iTarget, args), iTarget, iName);
            if (result is IEnumerator routine) StartCoroutine(iTarget, routine);
            return true;
        }

        static object Guard(Func<object> iRun, Object iWhere, string iWhat)
        {
            try { return iRun(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                ErrorCount++;
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + iWhat + " of " + iWhere?.name + ")\n" + e.StackTrace);
                return null;
            }
        }

        /// <summary>Brings the life cycle of an object and its children up to date: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject iObject)
        {
            if (sSuspend > 0) return;
            foreach (GameObject go in Walk(iObject).ToList())
            {
                bool active = go.InScene && go.activeInHierarchy;
                if (go.mWasActive && !active)
                    foreach (Coroutine c in sCoroutines.Where(c => c.mOwner.gameObject == go)) c.mDone = true;
                if (active && !go.mWasActive) foreach (Animation a in go.mComponents.OfType<Animation>()) a.AutoPlay();
                go.mWasActive = active;
                foreach (MonoBehaviour b in go.mComponents.OfType<MonoBehaviour>().ToList())
                {
                    if (b.mDestroyed) continue;
                    if (active && !b.mAwoken) { b.mAwoken = true; Call(b, "Awake", null, false); }
                    bool enable = active && b.enabled && !b.mDestroyed && go.InScene && go.activeInHierarchy;
                    if (enable && !b.mEnabledCalled) { b.mEnabledCalled = true; Call(b, "OnEnable", null, false); }
                    else if (!enable && b.mEnabledCalled) { b.mEnabledCalled = false; Call(b, "OnDisable", null, false); }
                }
            }
        }

        public static Coroutine StartCoroutine(MonoBehaviour iOwner, IEnumerator iRoutine)
        {
            var c = new Coroutine { mRoutine = iRoutine, mOwner = iOwner };
            iOwner.mCoroutines.Add(c);
            sCoroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            object w = c.mWaitFor;
            if (w == null) return true;
            if (w is WaitForSeconds) return Time.time >= c.mWaitUntil;
            if (w is Coroutine inner) return inner.mDone;
            PropertyInfo p = w.GetType().GetProperty("isDone") ?? w.GetType().GetProperty("keepWaiting");
            if (p == null) return true;
            bool value = (bool)p.GetValue(w);
            return p.Name == "isDone" ? value : !value;
        }

        static void Step(Coroutine c)
        {
            if (c.mDone) return;
            c.mWaitFor = null;
            bool more = (bool)(Guard(() => c.mRoutine.MoveNext(), c.mOwner, "coroutine") ?? false);
            if (!more) { c.mDone = true; return; }
            object current = c.mRoutine.Current;
            if (current is IEnumerator nested) current = StartCoroutine(c.mOwner, nested);
            if (current is WaitForSeconds wait) c.mWaitUntil = Time.time + wait.mSeconds;
            c.mWaitFor = current;
            c.mFrame = FrameCount;
        }

        internal static void Later(float iDelay, Action iRun, MonoBehaviour iOwner = null, string iName = null)
        {
            sTimers.Add(new Timer { Due = Time.time + iDelay, Run = iRun, Owner = iOwner, Name = iName });
        }
        internal static void CancelInvoke(MonoBehaviour iOwner, string iName) { sTimers.RemoveAll(t => t.Owner == (object)iOwner && (iName == null || t.Name == iName)); }

        internal static void QueueDestroy(Object iObject) { if (!sDestroyQueue.Contains(iObject)) sDestroyQueue.Add(iObject); }

        /// <summary>
        /// A Transform passed here is only marked destroyed, with no error, whereas Unity refuses
        /// to destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object iObject)
        {
            if (ReferenceEquals(iObject, null) || iObject.mDestroyed) return;
            if (iObject is GameObject go)
            {
                List<GameObject> all = Walk(go).ToList();
                foreach (GameObject g in all) foreach (Component c in g.mComponents.ToList()) EndComponent(c);
                foreach (GameObject g in all) g.mDestroyed = true;
                if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
                sRoots.Remove(go);
            }
            else if (iObject is Component c && !(c is Transform))
            {
                EndComponent(c);
                c.mGameObject.mComponents.Remove(c);
            }
            else iObject.mDestroyed = true;
        }

        static void EndComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.mEnabledCalled) { b.mEnabledCalled = false; Call(b, "OnDisable", null, false); }
                foreach (Coroutine r in b.mCoroutines) r.mDone = true;
                if (b.mAwoken) Call(b, "OnDestroy", null, false);
                CancelInvoke(b, null);
            }
            c.mDestroyed = true;
        }

        /// <summary>Instantiate: a fresh copy of the object's tree, its references inside the tree pointing at the copies, awake.</summary>
        internal static Object Clone(Object iOriginal, Transform iParent)
        {
            GameObject source = iOriginal as GameObject ?? ((Component)iOriginal).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            sSuspend++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
                if (iParent != null) copy.transform.SetParent(iParent, false);
            }
            finally { sSuspend--; }
            Refresh(copy);
            return (Object)map[iOriginal];
        }

        static GameObject CopyTree(GameObject iSource, Dictionary<object, object> iMap)
        {
            var copy = new GameObject(iSource.name) { layer = iSource.layer, tag = iSource.tag, mActiveSelf = iSource.mActiveSelf };
            iMap[iSource] = copy;
            iMap[iSource.transform] = copy.transform;
            // Only local position and scale carry over to the new transform, whereas Unity's
            // Instantiate copies the whole transform, rotation included.
            copy.transform.mLocalPosition = iSource.transform.mLocalPosition;
            copy.transform.mLocalScale = iSource.transform.mLocalScale;
            foreach (Component c in iSource.mComponents.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.mGameObject = copy;
                copy.mComponents.Add(clone);
                iMap[c] = clone;
            }
            foreach (Transform child in iSource.transform.mChildren)
                CopyTree(child.gameObject, iMap).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component iFrom, Component iTo, Dictionary<object, object> iMap)
        {
            if (iFrom is Transform) return;
            bool engineType = iFrom.GetType().Namespace == "UnityEngine";
            for (Type t = iFrom.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    bool serialized = engineType || t.Namespace == "UnityEngine" || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (t == typeof(Behaviour)) serialized = true;
                    if (serialized) f.SetValue(iTo, Remap(f.GetValue(iFrom), iMap));
                }
            }
            iTo.OnCloned();
        }

        /// <summary>
        /// Only arrays, List&lt;T&gt; and references to objects inside the copied tree get new
        /// values here. Any other reference, such as an instance of a plain serializable class, is
        /// shared with the original, where Unity gives the copy its own deep copy.
        /// </summary>
        static object Remap(object iValue, Dictionary<object, object> iMap)
        {
            if (iValue == null) return null;
            if (iMap.TryGetValue(iValue, out object mapped)) return mapped;
            if (iValue is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), iMap), i);
                return copy;
            }
            if (iValue is IList list && iValue.GetType().IsGenericType && iValue.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(iValue.GetType());
                foreach (object o in list) copy.Add(Remap(o, iMap));
                return copy;
            }
            return iValue;
        }

        /// <summary>Sends a message to every behaviour of the scene (OnApplicationPause, OnApplicationQuit).</summary>
        public static void SendToAll(string iMethod, object iValue)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.IsDestroyed() && b.gameObject.activeInHierarchy) Call(b, iMethod, iValue, iValue != null);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame(float iDeltaTime)
        {
            FrameCount++;
            Time.deltaTime = iDeltaTime;
            Time.time += iDeltaTime;
            Input.BeginFrame();
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
                if (b.mEnabledCalled && !b.mStarted && !b.IsDestroyed()) { b.mStarted = true; Call(b, "Start", null, false); }
            foreach (MonoBehaviour b in all)
                if (b.mEnabledCalled && b.mStarted && !b.IsDestroyed()) Call(b, "Update", null, false);
            foreach (GameObject go in SceneRoots().SelectMany(Walk).Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in go.mComponents.ToList()) if (!c.mDestroyed) c.EngineUpdate();
            foreach (Timer t in sTimers.Where(t => t.Due <= Time.time).ToList())
            {
                sTimers.Remove(t);
                t.Run();
            }
            foreach (Coroutine c in sCoroutines.ToList())
                if (!c.mDone && c.mFrame < FrameCount && Ready(c)) Step(c);
            sCoroutines.RemoveAll(c => c.mDone);
            foreach (MonoBehaviour b in Behaviours())
                if (b.mEnabledCalled && !b.IsDestroyed()) Call(b, "LateUpdate", null, false);
            // OnGUI runs once per frame here, while Unity calls it one or more times per frame,
            // for layout, repaint and each input event.
            foreach (MonoBehaviour b in Behaviours())
                if (b.mEnabledCalled && !b.IsDestroyed()) Call(b, "OnGUI", null, false);
            PressedGuiButton = null;
            DestroyQueued();
            if (sPendingLevel != null)
            {
                string level = sPendingLevel;
                sPendingLevel = null;
                foreach (GameObject root in SceneRoots().Where(r => !r.mKeep).ToList()) DestroyNow(root);
                Application.loadedLevelName = level;
                using (Building()) SceneBuilder?.Invoke(level);
                // What the new scene destroyed while it loaded is gone before its first frame.
                DestroyQueued();
            }
        }

        static void DestroyQueued()
        {
            foreach (Object o in sDestroyQueue.ToList()) { sDestroyQueue.Remove(o); DestroyNow(o); }
        }

        internal static void LoadLevel(string iName) { sPendingLevel = iName; }

        /// <summary>
        /// Holds back the life cycle while the start lays out a scene or a prefab, as a scene file is read whole before
        /// anything wakes; at the end every object of the scene wakes in hierarchy order.
        /// </summary>
        public static IDisposable Building() { sSuspend++; return new Resume(); }
        class Resume : IDisposable
        {
            public void Dispose() { if (--sSuspend == 0) foreach (GameObject root in SceneRoots()) Refresh(root); }
        }

        /// <summary>Forgets every object and timer: a fresh start of the program, for the start and its tests.</summary>
        public static void Reset()
        {
            foreach (GameObject root in sRoots.ToList()) if (!root.mAsset) DestroyNow(root);
            sRoots.RemoveAll(r => !r.mAsset);
            sDestroyQueue.Clear(); sCoroutines.Clear(); sTimers.Clear();
            sPendingLevel = null; PressedGuiButton = null;
            ErrorCount = 0; FrameCount = 0; Time.time = 0;
        }
    }
}
