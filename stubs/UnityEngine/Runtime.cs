// Stand-in for Unity's runtime services: Time, Screen, Application, Input, PlayerPrefs, Debug, GUI, Resources, Physics, yield instructions and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 1136 and changed only by assignment, unlike Unity, where Screen.width
        /// and height report the real window or device screen size.
        /// </summary>
        public static int width = 640;
        public static int height = 1136;
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
        /// <summary>
        /// Fixed to Android here whatever the host machine, whereas Unity reports the platform the
        /// player or editor is really running on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName = "";
        public static bool isQuitting;
        public static void LoadLevel(string iName) { Engine.LoadLevel(iName); }
        public static void LoadLevel(int iIndex) { Engine.LoadLevel(Enum.GetName(typeof(Scene), iIndex)); }
        /// <summary>
        /// Nothing closes here; the flag is set and a line is printed, while Unity's Quit ends the
        /// player.
        /// </summary>
        public static void Quit() { isQuitting = true; Console.WriteLine("[app] quit"); }
        /// <summary>
        /// Only prints the URL, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string iUrl) { Console.WriteLine("[app] open " + iUrl); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape = 27, Space = 32, Return = 13 }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>The player's input, fed by the start before each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>Whether the start holds mouse button 0 in this frame.</summary>
        public static bool MouseHeld;
        public static readonly List<Touch> Touches = new List<Touch>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        static bool sHeld, sWasHeld;

        internal static void BeginFrame() { sWasHeld = sHeld; sHeld = MouseHeld; }
        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always give false, unlike Unity; all three
        /// calls see a change only after BeginFrame has run for the frame.
        /// </summary>
        public static bool GetMouseButtonDown(int iButton) { return iButton == 0 && sHeld && !sWasHeld; }
        public static bool GetMouseButtonUp(int iButton) { return iButton == 0 && !sHeld && sWasHeld; }
        public static bool GetMouseButton(int iButton) { return iButton == 0 && sHeld; }
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int iIndex) { return Touches[iIndex]; }
        public static bool GetKey(KeyCode iKey) { return Keys.Contains(iKey); }
    }

    /// <summary>Key-value store kept in a file under Application.persistentDataPath, read at the first use of a run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> sValues;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (sValues != null) return sValues;
                sValues = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) sValues[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return sValues;
            }
        }
        /// <summary>Forgets what was read, so the next use reads the file again (a new run).</summary>
        public static void Reload() { sValues = null; }

        public static void SetInt(string iKey, int iValue) { Values[iKey] = "i" + iValue; }
        public static void SetFloat(string iKey, float iValue) { Values[iKey] = "f" + iValue.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string iKey, string iValue) { Values[iKey] = "s" + iValue; }
        public static int GetInt(string iKey, int iDefault = 0) { return Values.TryGetValue(iKey, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : iDefault; }
        public static float GetFloat(string iKey, float iDefault = 0f) { return Values.TryGetValue(iKey, out string v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : iDefault; }
        public static string GetString(string iKey, string iDefault = "") { return Values.TryGetValue(iKey, out string v) && v[0] == 's' ? v.Substring(1) : iDefault; }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }

    public static class Debug
    {
        public static void Log(object iMessage) { Console.WriteLine("[log] " + iMessage); }
        public static void LogWarning(object iMessage) { Console.WriteLine("[warning] " + iMessage); }
        public static void LogError(object iMessage) { Console.WriteLine("[error] " + iMessage); }
        /// <summary>
        /// The context object is ignored here, while Unity uses it to highlight that object in the
        /// Console.
        /// </summary>
        public static void Log(object iMessage, Object iContext) { Log(iMessage); }
        public static void LogWarning(object iMessage, Object iContext) { LogWarning(iMessage); }
    }

    public static class GUI
    {
        /// <summary>True in the frame in which the start presses the button with this label.</summary>
        public static bool Button(Rect iArea, string iLabel)
        {
            // The rect is ignored and nothing is drawn; Unity draws the button in that rect and
            // returns true when it is clicked.
            if (Engine.PressedGuiButton != iLabel) return false;
            Engine.PressedGuiButton = null;
            return true;
        }
    }

    /// <summary>The prefabs and assets the start lays out, by path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();
        /// <summary>Builds the asset for a path, or null where there is none; set by the start.</summary>
        public static Func<string, Object> Builder;

        public static Object Load(string iPath)
        {
            if (sLoaded.TryGetValue(iPath, out Object found)) return found;
            Object built;
            using (Engine.Building())
            {
                built = Builder?.Invoke(iPath);
                GameObject go = built as GameObject ?? (built as Component)?.gameObject;
                if (go != null && go.transform.parent == null) { go.mAsset = true; Engine.sRoots.Remove(go); }
            }
            sLoaded[iPath] = built;
            return built;
        }
        public static Object Load(string iPath, Type iType)
        {
            Object o = Load(iPath);
            if (o is GameObject go && iType != typeof(GameObject)) return go.GetComponent(iType);
            return iType.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string iPath) where T : Object { return (T)Load(iPath, typeof(T)); }
        /// <summary>
        /// Empty here, so the asset stays cached in sLoaded, while Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object iAsset) { }
        /// <summary>Forgets the assets built so far (a new run of the program).</summary>
        public static void Clear() { sLoaded.Clear(); }
    }

    public static class Physics
    {
        /// <summary>The frontmost enabled collider of the scene under the ray's point (smallest z, then the newest).</summary>
        public static bool Raycast(Ray iRay, out RaycastHit oHit, float iDistance = float.PositiveInfinity)
        {
            // The ray's direction and iDistance are ignored: a collider is hit when its bounds
            // contain the origin's x and y. Unity casts along the direction, up to the distance,
            // and reports the nearest hit along the ray.
            oHit = new RaycastHit();
            Collider best = null;
            float bestZ = 0;
            foreach (Collider c in Engine.FindObjects(typeof(Collider)).Cast<Collider>())
            {
                if (!c.enabled) continue;
                Bounds b = c.bounds;
                if (!b.Contains(new Vector3(iRay.origin.x, iRay.origin.y, b.center.z))) continue;
                float z = b.center.z;
                if (best == null || z < bestZ || (z == bestZ && c.mID > best.mID)) { best = c; bestZ = z; }
            }
            if (best == null) return false;
            oHit = new RaycastHit { collider = best, point = new Vector3(iRay.origin.x, iRay.origin.y, bestZ), distance = bestZ - iRay.origin.z };
            return true;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;
        public WaitForSeconds(float iSeconds) { mSeconds = iSeconds; }
    }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset(string iText) { text = iText; }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Fixed at one second for every clip, whereas Unity gives the clip's real duration.
        /// </summary>
        public float length = 1f;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public static Sprite Create(Texture2D iTexture, Rect iRect, Vector2 iPivot) { return new Sprite { texture = iTexture, rect = iRect, pivot = iPivot, name = iTexture ? iTexture.name : "" }; }
        /// <summary>
        /// iPixelsPerUnit is ignored, so bounds always divides by 100, while Unity sizes the sprite
        /// with the value given.
        /// </summary>
        public static Sprite Create(Texture2D iTexture, Rect iRect, Vector2 iPivot, float iPixelsPerUnit) { return Create(iTexture, iRect, iPivot); }
        /// <summary>
        /// Centred on zero whatever the pivot; Unity shifts the centre of a sprite's bounds by its
        /// pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0)); } }
    }

    public class Collision { public GameObject gameObject; public Collider collider; }
    public class Collision2D { public GameObject gameObject; }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type iType) { m_Type0 = iType; }
        public RequireComponent(Type iType0, Type iType1) { m_Type0 = iType0; m_Type1 = iType1; }
    }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string iHeader) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string iName) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class ContextMenuItemAttribute : Attribute { public ContextMenuItemAttribute(string iName, string iFunction) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string iOldName) { } }
}
