/*
 * State classes for ViewerManager's machine. STOP and TRANSITION do nothing. On entry, INPUT shows
 * the front viewer's current view in the main menu, and on each update it turns a single touch
 * into a flick. A touch that travels more than 200 units down, left or right while less than 0.4
 * seconds of held time has passed triggers the front viewer's flick handler. If a UI window is
 * open, a downward flick closes that window instead.
 */
using UnityEngine;

[System.Serializable]
public class ViewerManager_Core : BR_FSMState<ViewerManagerState, ViewerManager>
{
    /// <summary>
    /// Returns the owner typed as ViewerManager, hiding the base version.
    /// </summary>
    protected new ViewerManager GetThis()
    {
        return base.GetThis();
    }
}

/// <summary>
/// 停止。
/// </summary>
[System.Serializable]
public class ViewerManagerState_STOP : ViewerManager_Core
{
}

/// <summary>
/// 入力待ち。
/// </summary>
[System.Serializable]
public class ViewerManagerState_INPUT : ViewerManager_Core
{
    /// <summary>
    /// Minimum travel along one axis, in TouchManager position units, and the time allowance that
    /// counts down while the touch is held.
    /// </summary>
    private const float FLICK_DISTANCE = 200.0f;
    private const float FLICK_CHECK_TIME = 0.4f;

    private TouchManager mInputManager;
    private Vector2 mSamplingPos;

    private float mFlickTimer;
    private bool mSamplingStart;


    public override void Enter()
    {
        // TouchManager is fetched on the first Enter and reused after that.
        if (!mInputManager)
        {
            mInputManager = TouchManager.GetInstance();
        }

        // With no view shown yet, the menu is left unchanged.
        ViewController targetViewController = GetThis().getFrontViewer().getCurrentView();
        if (targetViewController == null)
        {
            return;
        }

        GetThis().menuMain.changeView(targetViewController.getView());
    }

    public override void Update()
    {
        TouchManager.Touch touchData;
        if (this.mInputManager.getTouch(out touchData))
        {
            // Began restarts sampling, Moved and Stationary use up the timer, and Ended evaluates
            // the flick; any other phase, or a frame with no touch, changes nothing.
            if (touchData.Phase == TouchPhase.Began)
            {
                this.beginSampling(touchData.Position);
                return;
            }
            else if (touchData.Phase == TouchPhase.Moved || touchData.Phase == TouchPhase.Stationary)
            {
                // The timer only runs on frames where a touch is reported, so frames without touch
                // data are not counted.
                this.mFlickTimer -= Time.deltaTime;
                return;
            }
            else if (touchData.Phase == TouchPhase.Ended)
            {
                this.flickAction(touchData.Position);
                this.mSamplingStart = false;
                return;
            }
        }
    }

    public override void Exit()
    {
    }


    /// <summary>
    /// サンプリング開始の処理。
    /// </summary>
    /// <param name="iSamplintStartPosition"></param>
    private void beginSampling(Vector2 iSamplintStartPosition)
    {
        this.mSamplingPos = iSamplintStartPosition;
        this.mFlickTimer = FLICK_CHECK_TIME;
        this.mSamplingStart = true;
    }


    /// <summary>
    /// タッチ終了時にしているアクション。
    /// </summary>
    private void flickAction(Vector2 iSamplingEndPosition)
    {
        // There is no flick without a Began since the last Ended, or once the timer has reached 0.
        if (!this.mSamplingStart || this.mFlickTimer <= 0)
        {
            return;
        }

        // UIWindowを開いてるときは、閉じる。
        if (GetThis().isOpenUIWindow())
        {
            // With a UI window open only a downward flick acts, closing the window; any other
            // flick is ignored.
            if (this.isFlickDown(iSamplingEndPosition))
            {
                UIWindowManager.GetInstance().close();
            }
            return;
        }

        if (!GetThis().isChangeable())
        {
            return;
        }

        /////////////////////////
        // UIWindowが開いてない時。
        /////////////////////////

        if (this.isFlickDown(iSamplingEndPosition))
        {
            // Down is checked first, then left, then right, so a diagonal such as (-250, -250)
            // counts as down.
            GetThis().getFrontViewer().flick_down();
        }
        else if (this.isFlickLeft(iSamplingEndPosition))
        {
            GetThis().getFrontViewer().flick_left();
        }
        else if (this.isFlickRight(iSamplingEndPosition))
        {
            GetThis().getFrontViewer().flick_right();
        }
    }

    /// <summary>
    /// 今下に向かってフリックしているかどうか。
    /// </summary>
    /// <param name="iSamplingEndPosition"></param>
    /// <returns></returns>
    private bool isFlickDown(Vector2 iSamplingEndPosition)
    {
        // Example: a start y of 800 and an end y of 550 give -250, which is below -200, so this
        // returns true.
        float distance = iSamplingEndPosition.y - this.mSamplingPos.y;
        if (distance < -FLICK_DISTANCE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 今左に向かってフリックしているかどうか。
    /// </summary>
    /// <param name="iSamplingEndPosition"></param>
    /// <returns></returns>
    private bool isFlickLeft(Vector2 iSamplingEndPosition)
    {
        // Same test on x: end minus start below -200 counts as left.
        float distance = iSamplingEndPosition.x - this.mSamplingPos.x;
        if (distance < -FLICK_DISTANCE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 今右に向かってフリックしているかどうか。
    /// </summary>
    /// <param name="iSamplingEndPosition"></param>
    /// <returns></returns>
    private bool isFlickRight(Vector2 iSamplingEndPosition)
    {
        float distance = iSamplingEndPosition.x - this.mSamplingPos.x;
        if (distance > FLICK_DISTANCE)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// リソース確認。
/// </summary>
[System.Serializable]
public class ViewerManagerState_TRANSITION : ViewerManager_Core
{
}
