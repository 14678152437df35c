/*
 * Component on each view prefab that wraps its View data, picks a hint for the current hint mode
 * from gimmick progress, and fades its sprites. Viewer calls onOpenStart when a view is about to
 * show, which activates it and notifies its child gimmicks. It calls onCloseEnd when the view is
 * replaced or closed, which deactivates it. Each alpha change rebuilds the sprite list, so
 * children added since the last call are included.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewController : MonoBehaviour
{
    /// <summary>
    /// _hints and _hintsEasy are indexed in step with _hintGimickIds: hint i belongs to the gimmick
    /// whose ID is at index i, and hints past the end of that array have no condition.
    /// </summary>
    public string[] _hints;
    public string[] _hintsEasy;
    public GimmickController[] _hintGimicks;
    public int[] _hintGimickIds;

    [Header("not input from inspector")]
    public GimmickController[] childGimmics;

    private View mView;
    private SpriteRendererList mRendererChildren;

    public int getID()
    {
        return this.mView.getID();
    }

    public int getLeftViewID()
    {
        return this.mView.getRightViewID();
    }

    public int getRightViewID()
    {
        return this.mView.getLeftViewID();
    }

    public bool isFlickPrev()
    {
        return this.mView.FlickPrev;
    }

    /// <summary>
    /// 前に見ていたView。
    /// </summary>
    /// <param name="iID"></param>
    public void setPrevViewID(int iID)
    {
        this.mView.setPrevViewID(iID);
    }

    public int getPrevViewID()
    {
        return this.mView.getPrevViewID(false);
    }

    public int getPrevViewID(bool iReset)
    {
        return this.mView.getPrevViewID(iReset);
    }

    //Viewの詳細を設定する。
    public void setView(View iView)
    {
        this.mView = iView;
    }

    //Viewの詳細を取得する。
    public View getView()
    {
        return this.mView;
    }

    /// <summary>
    /// ヒントを渡す。
    /// </summary>
    /// <param name="iMode"></param>
    /// <returns></returns>
    public string getHint(Hints.HintMode iMode)
    {
        // モードによってヒント配列を取得
        string[] hints;
        switch (iMode)
        {
            case Hints.HintMode.EASY:
                hints = _hintsEasy;
                break;
            case Hints.HintMode.NORMAL:
                hints = _hints;
                break;
            default:
                hints = _hints;
                break;
        }

        // An empty array for the chosen mode returns null rather than the fallback message.
        if (hints.Length == 0)
        {
            return null;
        }

        // ヒントギミックチェック
        string hint = null;

        // Returns the first hint whose gimmick is unfinished. Example: with hints a, b, c and IDs
        // 5, 7, if 5 is finished and 7 is not, b is returned; if both are finished, c is returned
        // unconditionally.
        for (int i = 0; i < hints.Length; i++)
        {
            // IDが設定されていない場合は条件なしで返す
            if (_hintGimickIds.Length <= i)
            {
                hint = hints[i];
                break;
            }

            // ギミックを取得
            Gimmick targetGimmik = Gimmicks.GetInstance().GetGimmick(_hintGimickIds[i]);
            // An unknown gimmick ID stops the search with no hint chosen, so the fallback message
            // is used.
            if (targetGimmik == null)
            {
                break;
            }

            // ギミックを解いていたらヒントを探す
            if (!targetGimmik.isFinish())
            {
                hint = hints[i];
                break;
            }
        }

        if (hint == null)
        {
            // Fixed message used when every conditional hint's gimmick is finished or a gimmick
            // lookup failed.
            hint = "ここの謎はもう解いてしまったな。さぁ、次へ進もう。";
        }

        return hint;
    }

    /// <summary>
    /// 自分、子供のオブジェクトのアルファを変更する。
    /// </summary>
    /// <param name="iAlpha"></param>
    public void changeAlpha(float iAlpha)
    {
        this.resetSpriteList();

        foreach (SpriteRenderer spriteRenderer in mRendererChildren)
        {
            Color alphaColor = spriteRenderer.color;
            alphaColor.a = iAlpha;
            spriteRenderer.color = alphaColor;
        }
    }

    /// <summary>
    /// リストを初期化する。
    /// </summary>
    public void resetSpriteList()
    {
        this.mRendererChildren.Clear();

        // Passing true includes inactive children, so sprites that are hidden now still get the
        // alpha.
        SpriteRenderer[] spriteRendererList = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer spriteRenderer in spriteRendererList)
        {
            // アタリ判定用の設定を除く
            if (spriteRenderer.gameObject.layer != 9)
            {
                this.mRendererChildren.Add(spriteRenderer);
            }
        }

    }

    /// <summary>
    /// 表示開始時に行う初期化処理。
    /// </summary>
    public virtual void onOpenStart()
    {
        // The view is activated before its gimmicks are notified, so they are notified while the
        // view is active.
        this.gameObject.SetActive(true);

        foreach (GimmickController child in childGimmics)
        {
            child.onActiveParentView();
        }
    }

    /// <summary>
    /// 表示終了時に行う終了処理。
    /// </summary>
    public virtual void onOpenEnd()
    {
    }

    public virtual void onOpen()
    {
    }

    public virtual void onCloseStart()
    {
    }

    public virtual void onCloseEnd()
    {
        this.gameObject.SetActive(false);
    }



    void Awake()
    {
        // The list must exist before resetSpriteList or changeAlpha is called.
        this.mRendererChildren = new SpriteRendererList();
    }

    ////////////////////
    // List class
    ////////////////////
    [System.Serializable]
    private class SpriteRendererList : List<SpriteRenderer>
    {
    }
}
