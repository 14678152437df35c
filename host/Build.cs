using System;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>Short ways to lay out objects, as a scene or prefab file would hold them.</summary>
    public static class Build
    {
        /// <summary>An object at a local position under a parent (or a root), active unless told otherwise.</summary>
        public static GameObject Obj(string iName, Transform iParent = null, float iX = 0, float iY = 0, float iZ = 0, bool iActive = true)
        {
            var go = new GameObject(iName);
            if (iParent != null) go.transform.SetParent(iParent, false);
            go.transform.localPosition = new Vector3(iX, iY, iZ);
            if (!iActive) go.SetActive(false);
            return go;
        }

        public static T Obj<T>(string iName, Transform iParent = null, float iX = 0, float iY = 0, float iZ = 0, bool iActive = true) where T : Component
        {
            return Obj(iName, iParent, iX, iY, iZ, iActive).AddComponent<T>();
        }

        /// <summary>A tappable area of the given size (a BoxCollider), with a blank sprite to show it.</summary>
        public static GameObject Button(string iName, Transform iParent, float iX, float iY, float iWidth = 100, float iHeight = 100, float iZ = 0)
        {
            GameObject go = Obj(iName, iParent, iX, iY, iZ);
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(iWidth, iHeight, 0.1f);
            go.AddComponent<SpriteRenderer>();
            return go;
        }

        public static T Button<T>(string iName, Transform iParent, float iX, float iY, float iWidth = 100, float iHeight = 100, float iZ = 0) where T : Component
        {
            GameObject go = Button(iName, iParent, iX, iY, iWidth, iHeight, iZ);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>An Animation with clips of the given names and lengths, the first the default.</summary>
        public static Animation Anim(GameObject iObject, float iLength, params string[] iClips)
        {
            Animation animation = iObject.GetComponent<Animation>() ?? iObject.AddComponent<Animation>();
            foreach (string clip in iClips) animation.AddClip(new AnimationClip { length = iLength }, clip);
            return animation;
        }

        /// <summary>A text line on a TextMesh.</summary>
        public static TextMesh Text(string iName, Transform iParent, float iX = 0, float iY = 0, string iText = "")
        {
            TextMesh mesh = Obj<TextMesh>(iName, iParent, iX, iY);
            mesh.text = iText;
            mesh.characterSize = 100f;
            return mesh;
        }

        /// <summary>A data file of the game shipped beside the start (Data/).</summary>
        public static TextAsset Data(string iFile)
        {
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", iFile))) { name = Path.GetFileNameWithoutExtension(iFile) };
        }
    }
}
