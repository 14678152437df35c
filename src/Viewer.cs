/*
 * Shows one ViewController at a time under viewRoot and drives switches between them through a
 * state machine with five states: CLOSE, OPENING (the first view), TRANSITION (replacing a view),
 * OPEN and CLOSING. A change fetches the target controller from ViewerManager, parents it, calls
 * onOpenStart, and then either finishes at once or runs a 0.2 second iTween alpha fade whose
 * completion calls transitionEnd. transitionEnd records the previous view ID, deactivates the old
 * view, makes the new one current and returns ViewerManager to INPUT. While the viewer is OPENING,
 * TRANSITION or CLOSING, further changes and closes are refused.
 */
using UnityEngine;
using System.Collections;

public enum ViewerState
{
    /// <summary>
    /// 表示中。
    /// </summary>
    OPEN,
    /// <summary>
    /// 非表示。
    /// </summary>
    CLOSE,
    /// <summary>
    /// 別のViewControllerに変更中。
    /// </summary>
    TRANSITION,
    /// <summary>
    /// 開けている。
    /// </summary>
    OPENING,
    /// <summary>
    /// 閉じている。
    /// </summary>
    CLOSING
}

public class Viewer : MonoBehaviour
{
    /// <summary>
    /// 表示を行うオブジェクト。
    /// </summary>
    public Transform viewRoot;

    //////////////////////
    // member field
    //////////////////////
    protected Views mViews;

    //////////////////////
    // member field
    //////////////////////
    protected ViewController mCurrentView;

    //////////////////////
    // inner field
    //////////////////////
    private ViewerFSM mFSM;
    /// <summary>
    /// The controller being brought in: set by viewTransition and cleared by transitionEnd, so it
    /// is non-null only during a change.
    /// </summary>
    private ViewController mChangeViewController;

    public ViewerState getState()
    {
        return this.mFSM.GetID();
    }

    public bool isState(ViewerState iState)
    {
        return (this.mFSM.GetID() == iState);
    }

    /// <summary>
    /// 現在表示中のControllerを取得。
    /// </summary>
    /// <returns></returns>
    public ViewController getCurrentView()
    {
        return this.mCurrentView;
    }

    /// <summary>
    /// Viewを変更中。
    /// </summary>
    /// <returns></returns>
    public bool isChanging()
    {
        // OPEN and CLOSE are the only states in which a change is accepted.
        if (this.isState(ViewerState.OPENING) || this.isState(ViewerState.CLOSING) || this.isState(ViewerState.TRANSITION))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Viewを変更出来ない状態か。
    /// </summary>
    public bool isChangeable()
    {
        if (this.isChanging())
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 左フリック時。(直前のView)
    /// </summary>
    public virtual void flick_left()
    {
    }

    /// <summary>
    /// 右フリック時。(直前のView)
    /// </summary>
    public virtual void flick_right()
    {
    }

    /// <summary>
    /// 下フリック時。(前のView)
    /// </summary>
    public virtual void flick_down()
    {
    }

    public virtual void onTransitionEnd(ViewController iTransitionController)
    {
    }

    public virtual void close()
    {
        // Closing fades the current view from alpha 1 to 0; transitionEnd then switches to CLOSE,
        // whose Enter handler calls resetParameters.
        if (!this.isChangeable())
        {
            return;
        }

        this.mFSM.ChangeState(ViewerState.CLOSING);
        this.fadeOut();
    }

    public virtual void changeView(int iChangeViewID)
    {
        this.changeView(this.mViews.GetView(iChangeViewID), TransitionType.NONE);
    }

    public virtual void changeView(string iChangeViewStringID)
    {
        this.changeView(this.mViews.GetView(iChangeViewStringID), TransitionType.NONE);
    }

    public virtual void changeView(View iChangeView)
    {
        this.changeView(iChangeView, TransitionType.NONE);
    }

    public virtual void changeView(int iChangeViewID, TransitionType iTransitionType)
    {
        this.changeView(this.mViews.GetView(iChangeViewID), iTransitionType);
    }

    public virtual void changeView(string iChangeViewStringID, TransitionType iTransitionType)
    {
        this.changeView(this.mViews.GetView(iChangeViewStringID), iTransitionType);
    }

    /// <summary>
    /// View切り替え。
    /// </summary>
    /// <param name="iChangeView"></param>
    public virtual void changeView(View iChangeView, TransitionType iTransitionType)
    {
        // A null View, for example from an ID or string ID that Views does not know, is ignored.
        if (iChangeView == null)
        {
            return;
        }

        // ViewerManager is set to TRANSITION first; transitionEnd sets it back to INPUT.
        ViewerManager.GetInstance().changeState(ViewerManagerState.TRANSITION);
        this.viewTransition(iChangeView, iTransitionType);
    }

    public void viewTransition(View iChangeView)
    {
        this.viewTransition(iChangeView, TransitionType.NONE);
    }

    public void viewTransition(View iChangeView, TransitionType iTransitionType)
    {
        //移行要求が出来ないとき。
        if (!this.isChangeable())
        {
            return;
        }

        // The controller comes from ViewerManager's cache, which creates it on first request, so
        // repeated visits reuse one instance.
        ViewController targetViewController = ViewerManager.GetInstance().getViewController(iChangeView.getID());
        targetViewController.transform.parent = this.viewRoot;
        // The controller is placed at viewRoot's origin, and then its world y is forced to
        // viewRoot's y.
        targetViewController.transform.localPosition = Vector3.zero;

        Vector3 viewerPosition = targetViewController.transform.position;
        viewerPosition.y = this.viewRoot.position.y;

        targetViewController.transform.position = viewerPosition;

        this.mChangeViewController = targetViewController;

        // onOpenStart activates the target before any fade, so both the old and the new view are
        // active during TRANSITION.
        this.mChangeViewController.onOpenStart();

        // With no current view this is the first open, so the state is OPENING; otherwise
        // TRANSITION replaces the view being shown.
        if (!this.mCurrentView)
        {
            this.mFSM.ChangeState(ViewerState.OPENING);
        }
        else
        {
            this.mFSM.ChangeState(ViewerState.TRANSITION);
        }

        switch (iTransitionType)
        {
            // NONE completes synchronously; FADE_IN takes alpha from 0 to 1 and FADE_OUT from 1 to
            // 0, each over 0.2 seconds before transitionEnd.
            case TransitionType.NONE:
                this.transitionEnd();
                break;
            case TransitionType.FADE_IN:
                this.fadeIn();
                break;
            case TransitionType.FADE_OUT:
                this.fadeOut();
                break;
        }
    }

    /// <summary>
    /// 現在のViewを閉じてリセットする。
    /// </summary>
    public void resetParameters()
    {
        if (!mCurrentView)
        {
            Debug.Log("Current View is NULL");
            return;
        }

        mCurrentView.onCloseEnd();
        mCurrentView = null;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected virtual void Awake()
    {
        // All five states are registered before the first ChangeState, and the viewer starts in
        // CLOSE.
        this.mFSM = new ViewerFSM().Init(this) as ViewerFSM;
        this.mFSM.AddState(ViewerState.OPEN, new Viewer_OPEN());
        this.mFSM.AddState(ViewerState.CLOSE, new Viewer_CLOSE());
        this.mFSM.AddState(ViewerState.TRANSITION, new Viewer_TRANSITION());
        this.mFSM.AddState(ViewerState.OPENING, new Viewer_OPENING());
        this.mFSM.AddState(ViewerState.CLOSING, new Viewer_CLOSING());

        this.mViews = Views.GetInstance();
        this.mFSM.ChangeState(ViewerState.CLOSE);
    }

    /// <summary>
    /// フェードイン。
    /// </summary>
    private void fadeIn()
    {
        // The z offset of -100 is along the controller's own axes and is removed when
        // transitionEnd resets localPosition.
        this.mChangeViewController.transform.Translate(0, 0, -100);
        this.fade(0, 1, 0.2f);
    }

    /// <summary>
    /// フェードアウト。
    /// </summary>
    private void fadeOut()
    {
        // close() can reach here with no incoming controller, so the offset is applied only when
        // one exists.
        if (this.mChangeViewController)
        {
            this.mChangeViewController.transform.Translate(0, 0, -100);
        }

        this.fade(1, 0, 0.2f);
    }

    /// <summary>
    /// フェードの時の挙動。
    /// </summary>
    /// <param name="iFrom"></param>
    /// <param name="iTo"></param>
    private void fade(float iFrom, float iTo, float iTime)
    {
        // 切り替え時のフェードアウト時にViewControllerが開始前に無くなった場合。
        if (this.isState(ViewerState.CLOSING) && !this.mChangeViewController && !this.mCurrentView)
        {
            this.mFSM.ChangeState(ViewerState.CLOSE);
            return;
        }

        // CLOSING fades the view being shown, and every other state fades the incoming one; the
        // starting alpha is set before the tween so the fade does not begin from the old alpha.
        if (this.isState(ViewerState.CLOSING))
        {
            this.mCurrentView.resetSpriteList();
            this.mCurrentView.changeAlpha(iFrom);
        }
        else
        {
            this.mChangeViewController.resetSpriteList();
            this.mChangeViewController.changeAlpha(iFrom);
        }

        // iTween calls the handlers by name on this object: setViewControllerAlpha on each update
        // with the tweened value, and transitionEnd when the tween is done. Renaming either method
        // breaks the fade.
        Hashtable ht = new Hashtable();
        ht.Add("from", iFrom);
        ht.Add("to", iTo);
        ht.Add("time", iTime);
        ht.Add("onupdate", "setViewControllerAlpha");
        ht.Add("oncomplete", "transitionEnd");
        ht.Add("oncompletetarget", gameObject);

        iTween.ValueTo(gameObject, ht);
    }

    /// <summary>
    /// Viewのalpha値を変更する。
    /// </summary>
    private void setViewControllerAlpha(float iAlpha)
    {
        // Uses the same choice of target as fade, keyed on CLOSING.
        if (this.isState(ViewerState.CLOSING))
        {
            this.mCurrentView.changeAlpha(iAlpha);
        }
        else
        {
            this.mChangeViewController.changeAlpha(iAlpha);
        }
    }


    private void transitionEnd()
    {
        // After a close only the state changes, and onTransitionEnd below receives null because no
        // view was being brought in.
        if (this.isState(ViewerState.CLOSING))
        {
            this.mFSM.ChangeState(ViewerState.CLOSE);
        }
        else
        {
            this.mFSM.ChangeState(ViewerState.OPEN);

            // A change to the view already shown leaves it shown.
            if (this.mCurrentView && this.mCurrentView != this.mChangeViewController)
            {
                // The old view's ID is stored on the new view only if the new view has none yet;
                // then the old view is deactivated.
                this.mChangeViewController.setPrevViewID(this.mCurrentView.getID());

                this.mCurrentView.onCloseEnd();
            }

            this.mCurrentView = this.mChangeViewController;
            // This undoes the z offset from fadeIn or fadeOut, and the fade's alpha, so the new
            // view is shown whatever the transition.
            this.mChangeViewController.transform.localPosition = Vector3.zero;
            this.mChangeViewController.changeAlpha(1f);

            this.mChangeViewController.onOpenEnd();
        }

        this.onTransitionEnd(this.mChangeViewController);

        this.mChangeViewController = null;

        // Returning the manager to INPUT re-enables touch handling and further changes, and
        // INPUT's Enter refreshes the menu.
        ViewerManager.GetInstance().changeState(ViewerManagerState.INPUT);
    }

    /// <summary>
    /// State machine keyed by ViewerState, with this Viewer as its owner.
    /// </summary>
    [System.Serializable]
    private class ViewerFSM : BR_FSM<ViewerState, Viewer>
    {
    }
}
