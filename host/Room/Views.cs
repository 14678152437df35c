using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>The room's views, one prefab Views/View_&lt;StringID&gt; each, laid out by the files beside this one.</summary>
    public static partial class Room
    {
        static readonly Dictionary<string, Action<ViewController>> sViews = new Dictionary<string, Action<ViewController>>
        {
            ["North"] = North, ["East"] = East, ["South"] = South, ["West"] = West, ["Desk"] = Desk,
            ["Vent"] = Vent, ["Closet"] = Closet, ["Safe"] = Safe, ["Password"] = Password, ["Entrance"] = Entrance,
        };

        /// <summary>A view's prefab: a ViewController root named View_&lt;StringID&gt;, its objects, with Unity's data defaults, and every gimmick under it in childGimmics.</summary>
        public static UnityEngine.Object View(string iStringID)
        {
            if (!sViews.TryGetValue(iStringID, out Action<ViewController> build)) return null;
            ViewController view = Build.Obj<ViewController>("View_" + iStringID);
            Build.Obj<SpriteRenderer>("Background", view.transform, 0, 0, 10);
            build(view);
            Puzzle.Defaults(view);
            view.childGimmics = view.GetComponentsInChildren<GimmickController>(true);
            return view.gameObject;
        }

        /// <summary>The hints of a view: the normal and easy texts, each shown while the gimmick of the same index is unfinished.</summary>
        public static void Hints(ViewController iView, string[] iNormal, string[] iEasy, params int[] iGimmickIds)
        {
            iView._hints = iNormal;
            iView._hintsEasy = iEasy;
            iView._hintGimickIds = iGimmickIds;
        }
    }
}
