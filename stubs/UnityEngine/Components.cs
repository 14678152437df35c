// Stand-in for Unity's built-in components: renderers, text, colliders, camera, animation, sound and particles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite ? sprite.bounds.size : Vector3.zero;
                return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
        /// <summary>The visible glyphs of the TextMesh beside it: the width of the widest line without its outer spaces, from the left edge.</summary>
        public override Bounds bounds
        {
            get
            {
                TextMesh mesh = GetComponent<TextMesh>();
                if (mesh == null || string.IsNullOrEmpty(mesh.text)) return new Bounds(transform.position, Vector3.zero);
                string[] lines = mesh.text.Split('\n');
                float unit = mesh.characterSize * 0.1f * transform.lossyScale.x, width = 0, left = float.MaxValue;
                foreach (string line in lines)
                {
                    string trimmed = line.TrimEnd(' ');
                    int lead = trimmed.Length - trimmed.TrimStart(' ').Length;
                    if (trimmed.Trim(' ').Length == 0) continue;
                    left = Math.Min(left, TextMesh.Width(trimmed.Substring(0, lead)) * unit);
                    width = Math.Max(width, TextMesh.Width(trimmed) * unit);
                }
                if (left == float.MaxValue) return new Bounds(transform.position, Vector3.zero);
                Vector3 min = transform.position + new Vector3(left, 0, 0);
                var size = new Vector3(width - left, lines.Length * unit, 0);
                return new Bounds(min + new Vector3(size.x / 2, -size.y / 2, 0), size);
            }
        }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1f;
        public int fontSize;
        /// <summary>Glyph widths: a full-width character counts 1, any other 0.5.</summary>
        internal static float Width(string iText) { return iText.Sum(c => c >= 0x2E80 ? 1f : 0.5f); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, s)); }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = Screen.height / 2f;
        public Rect rect = new Rect(0, 0, 1, 1);
        float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

        public static Camera main { get { return Engine.FindObjects(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).OrderBy(c => c.tag == "MainCamera" ? 0 : 1).FirstOrDefault(); } }

        public Ray ScreenPointToRay(Vector3 iPoint)
        {
            Vector3 p = transform.position;
            return new Ray(new Vector3(p.x + (iPoint.x - Screen.width / 2f) * UnitsPerPixel, p.y + (iPoint.y - Screen.height / 2f) * UnitsPerPixel, p.z), Vector3.forward);
        }
        public Vector3 WorldToScreenPoint(Vector3 iPoint)
        {
            Vector3 p = transform.position;
            return new Vector3((iPoint.x - p.x) / UnitsPerPixel + Screen.width / 2f, (iPoint.y - p.y) / UnitsPerPixel + Screen.height / 2f, iPoint.z - p.z);
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time;
        public float speed = 1f;
        public bool enabled;
        public float length { get { return clip.length; } }
    }

    /// <summary>Clips by name; a playing state's time runs with its speed each frame, past its length or below zero.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public List<AnimationClip> clips = new List<AnimationClip>();
        public bool playAutomatically = true;
        List<AnimationState> mStates = new List<AnimationState>();

        public void AddClip(AnimationClip iClip, string iName)
        {
            iClip.name = iName;
            clips.Add(iClip);
            if (clip == null) clip = iClip;
            mStates.Add(new AnimationState { name = iName, clip = iClip });
        }
        internal override void OnCloned() { mStates = clips.Select(c => new AnimationState { name = c.name, clip = c }).ToList(); }

        public AnimationState this[string iName] { get { return mStates.FirstOrDefault(s => s.name == iName); } }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string iName)
        {
            AnimationState s = this[iName];
            if (s == null) return false;
            foreach (AnimationState other in mStates) other.enabled = false;
            s.enabled = true;
            s.time = 0;
            return true;
        }
        public void Stop() { foreach (AnimationState s in mStates) { s.enabled = false; s.time = 0; } }
        public bool IsPlaying(string iName) { AnimationState s = this[iName]; return s != null && s.enabled && s.time >= 0 && s.time <= s.length; }
        public bool isPlaying { get { return mStates.Any(s => IsPlaying(s.name)); } }
        /// <summary>An automatic clip plays from the moment its object is enabled.</summary>
        internal void AutoPlay() { if (enabled && playAutomatically) Play(); }
        internal override void EngineUpdate()
        {
            if (!enabled) return;
            foreach (AnimationState s in mStates) if (s.enabled) s.time += s.speed * Time.deltaTime;
        }
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>Plays clips for the clip's length, printing what sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        float mPlayed = -1f;
        bool mPaused;

        public bool isPlaying { get { return mPlayed >= 0 && !mPaused && (loop || clip == null || mPlayed < clip.length); } }
        public void Play()
        {
            mPlayed = 0; mPaused = false;
            Console.WriteLine("[sound] play " + (clip ? clip.name : "nothing") + (loop ? " (loop)" : ""));
        }
        public void Pause() { if (isPlaying) { mPaused = true; Console.WriteLine("[sound] pause " + (clip ? clip.name : "")); } }
        public void Stop() { if (mPlayed >= 0) Console.WriteLine("[sound] stop " + (clip ? clip.name : "")); mPlayed = -1; mPaused = false; }
        public void PlayOneShot(AudioClip iClip) { Console.WriteLine("[sound] one shot " + (iClip ? iClip.name : "nothing")); }
        public void PlayOneShot(AudioClip iClip, float iVolume) { PlayOneShot(iClip); }
        internal override void EngineUpdate()
        {
            if (mPlayed >= 0 && !mPaused) mPlayed += Time.deltaTime;
        }
    }

    /// <summary>Emits for its duration; its particles live as long again.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool loop;
        float mTime;
        public bool isPlaying { get { return loop || mTime < duration; } }
        public int particleCount { get { return mTime < duration * 2 ? 1 : 0; } }
        public void Play() { mTime = 0; }
        public void Stop() { mTime = duration; }
        internal override void EngineUpdate() { mTime += Time.deltaTime; }
    }
}
