/*
 * Coordinates the main and sub viewers: it routes view-change requests to one of them, caches one
 * ViewController per view ID, and gates touch input. Its own state machine starts in STOP, is set
 * to TRANSITION by a viewer starting a change, and is set to INPUT when the change ends. Changes
 * are accepted only in INPUT with both viewers idle. Each frame, the TouchHandler is enabled only
 * under that same condition.
 */
using UnityEngine;
using System.Collections.Generic;

public enum ViewerManagerState
{
	STOP,
	INPUT,
	TRANSITION
}

public class ViewerManager : SingletonMonoBehaviour<ViewerManager>
{
    public MainViewer mainViewer;
    public SubViewer subViewer;
    public Menu_Main menuMain;

    /// <summary>
    /// Never assigned or read.
    /// </summary>
    private ViewController mChangeViewController;

    private Views mViews;
    private ViewerManagerFSM mFSM;
    private TouchHandler mTouchHandler;
    private UIWindowManager mUIWindowManager;


    //トランジションに必要なView。
    //次に表示するView。
    //請求が来たWindow。
    //からすでにある場合は、表示を行う。
    private ViewControllers mViewControllers;

    public MainViewer getMainViewer()
    {
        return this.mainViewer;
    }

    public SubViewer getSubViewer()
    {
        return this.subViewer;
    }

    public bool isOpenUIWindow()
    {
        return this.mUIWindowManager.isOpen();
    }

    /// <summary>
    /// 状態を確認。
    /// </summary>
    /// <param name="iState"></param>
    /// <returns></returns>
    public bool isState(ViewerManagerState iState)
    {
        return (this.mFSM.GetID() == iState);
    }

    /// <summary>
    /// 変更先のviewControllerを取得する。
    /// 存在しない場合は、生成して読み込む。
    /// </summary>
    /// <param name="iID"></param>
    /// <returns></returns>
    public ViewController getViewController(int iID)
    {
        //保存されている場合は、保存されている可能性のあるものを表示する。
        if (mViewControllers.ContainsKey(iID))
        {
            // A cached controller is returned as it is, keeping any state it had when it was last
            // shown.
            return mViewControllers[iID];
        }

        // On first request the controller is instantiated and cached; this class only adds to the
        // cache, so each view ID is instantiated at most once.
        ViewController viewController = this.createViewController(iID);
        mViewControllers.Add(iID, viewController);

        return viewController;
    }

    /// <summary>
    /// 状態を変更。
    /// </summary>
    /// <param name="iState"></param>
    public void changeState(ViewerManagerState iState)
    {
        this.mFSM.ChangeState(iState);
    }

    public Viewer getFrontViewer()
    {
        // The sub viewer is in front whenever it is not CLOSE, including while it is opening or
        // closing.
        if (!this.subViewer.isState(ViewerState.CLOSE))
        {
            return this.subViewer;
        }
        return this.mainViewer;
    }

    /// <summary>
    /// Viewを変更可能か。
    /// </summary>
    /// <returns></returns>
    public bool isChangeable()
    {
        // All three checks must pass: the manager is in INPUT and neither viewer is in the middle
        // of a change.
        if (!this.isState(ViewerManagerState.INPUT))
        {
            return false;
        }

        if (!this.mainViewer.isChangeable())
        {
            return false;
        }

        if (!this.subViewer.isChangeable())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// View切り替え。
    /// </summary>
    public void changeView(int iChangeViewID, bool iIsMainView)
    {
        this.changeView(this.mViews.GetView(iChangeViewID), iIsMainView, TransitionType.NONE);
    }

    public void changeView(string iChangeViewStringID, bool iIsMainView)
    {
        this.changeView(this.mViews.GetView(iChangeViewStringID), iIsMainView, TransitionType.NONE);
    }

    public void changeView(View iChangeView, bool iIsMainView)
    {
        this.changeView(iChangeView, iIsMainView, TransitionType.NONE);
    }

    public void changeView(int iChangeViewID, bool iIsMainView, TransitionType iTransitionType)
    {
        this.changeView(this.mViews.GetView(iChangeViewID), iIsMainView, iTransitionType);
    }

    public void changeView(string iChangeViewStringID, bool iIsMainView, TransitionType iTransitionType)
    {
        this.changeView(this.mViews.GetView(iChangeViewStringID), iIsMainView, iTransitionType);
    }

    public void changeView(View iChangeView, bool iIsMainView, TransitionType iTransitionType)
    {
        // Requests made while changes are not accepted are dropped, not queued.
        if (!this.isChangeable())
        {
            return;
        }

        // iIsMainView picks the target viewer, and the TransitionType is passed through unchanged.
        if (iIsMainView)
        {
            this.mainViewer.changeView(iChangeView, iTransitionType);
        }
        else
        {
            this.subViewer.changeView(iChangeView, iTransitionType);
        }
    }

    /// <summary>
    /// サブビューを閉じる。
    /// </summary>
    public void closeSubView()
    {
        if (!this.isChangeable())
        {
            return;
        }

        // Closing also needs changes to be accepted; the sub viewer then fades its current view
        // out.
        this.subViewer.close();
    }


    /// <summary>
    /// ViewControllerを生成。
    /// 読み込みも行う。
    /// </summary>
    private ViewController createViewController(int iID)
    {
        return this.createViewController(this.mViews.GetView(iID));
    }

    /// <summary>
    /// ViewControllerを生成。
    /// 読み込みも行う。
    /// </summary>
    /// <param name="iView"></param>
    /// <returns></returns>
    private ViewController createViewController(View iView)
    {
        // Loads the prefab at Views/View_ plus the view's StringID and instantiates it with no
        // parent; Viewer later parents it under its viewRoot.
        ViewController viewController = Instantiate(iView.GetResource<ViewController>()) as ViewController;
        viewController.transform.localPosition = Vector3.zero;

        // The View data is attached right after instantiation, before any getID call on the
        // controller.
        viewController.setView(iView);

        return viewController;
    }

    /// <summary>
    /// セットアップ。
    /// </summary>
    protected override void Initialize()
    {
        // The TouchHandler, UIWindowManager and Views singletons must be available when this runs.
        this.mTouchHandler = TouchHandler.GetInstance();
        this.mUIWindowManager = UIWindowManager.GetInstance();

        this.mViewControllers = new ViewControllers();

        this.mViews = Views.GetInstance();

        this.mFSM = new ViewerManagerFSM().Init(this) as ViewerManagerFSM;

        this.mFSM.AddState(ViewerManagerState.STOP, new ViewerManagerState_STOP());
        this.mFSM.AddState(ViewerManagerState.INPUT, new ViewerManagerState_INPUT());
        this.mFSM.AddState(ViewerManagerState.TRANSITION, new ViewerManagerState_TRANSITION());

        // Starts in STOP, so touch handling stays disabled until a viewer's transitionEnd sets
        // INPUT.
        this.mFSM.ChangeState(ViewerManagerState.STOP);
    }

    /// <summary>
    /// 処理本体。
    /// </summary>
    private void Update()
    {
        // Runs the current state, then enables TouchHandler only when a view change would be
        // accepted, which turns it off during transitions and in STOP.
        this.mFSM.Update();
        this.mTouchHandler.enabled = this.isChangeable();
    }

    ////////////////////
    // internal class
    ////////////////////

    [System.Serializable]
    private class ViewerManagerFSM : BR_FSM<ViewerManagerState, ViewerManager>
    {
    }

    /// <summary>
    /// Cache of instantiated controllers, keyed by View ID.
    /// </summary>
    [System.Serializable]
    private class ViewControllers : Dictionary<int, ViewController>
    {
    }
}
