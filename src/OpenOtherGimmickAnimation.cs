/*
 * Plays a fixed fade sequence over two views, then deactivates its own object. Start hides both
 * views and calls nextStep, which advances the state and starts the next stage. Each stage ends by
 * calling nextStep again, either through iTween's completion callback or after the one-second wait
 * coroutine. The order is: view 1 fades in over 1.5 s, a 1 s pause, view 2 fades in over 0.2 s,
 * another 1 s pause, then view 1 is hidden and view 2 fades out over 1.5 s, about 5.2 s in all.
 */
using UnityEngine;
using System.Collections;

// 別のギミック演出再生クラス
public class OpenOtherGimmickAnimation : MonoBehaviour
{
    public ViewController _ViewScene1;
    public ViewController _ViewScene2;

    public enum OpenOtherGimmickAnimationState
    {
        START,
        STEP1,
        STEP2,
        STEP3,
        CLOSING,
        FINISH
    }
    /// <summary>
    /// The view whose alpha the running tween drives, read by changeAlpha on each update.
    /// </summary>
    private ViewController _Target;

    private OpenOtherGimmickAnimationState _State;
    // Use this for initialization
    void Start ()
    {
        _ViewScene1.gameObject.SetActive(false);
        _ViewScene2.gameObject.SetActive(false);

        _State = OpenOtherGimmickAnimationState.START;
        nextStep();
    }
    void OnDisable()
    {
        gameObject.SetActive(false);
    }

    //--------------------------------------------------------------
    // アニメーション・ステップ移動
    void fade(ViewController target, float iFrom, float iTo, float iTime)
    {
        _Target = target;
        target.resetSpriteList();
        // Sets the start alpha right away, so the view never shows its old alpha before the first
        // tween update.
        target.changeAlpha(iFrom);
        Hashtable table = new Hashtable();

        table.Add("from", iFrom);
        table.Add("to", iTo);
        table.Add("time", iTime);
        table.Add("onupdate", "changeAlpha");
        table.Add("oncomplete", "nextStep");
        table.Add("oncompletetarget", gameObject);
        iTween.ValueTo(gameObject, table);
    }

    void changeAlpha(float iAlpha)
    {
        _Target.changeAlpha(iAlpha);
    }

    //--------------------------------------------------------------
    // ステップ移動
    void nextStep()
    {
        switch(_State)
        {
            case OpenOtherGimmickAnimationState.START:
                // Each case advances the state before starting its stage, so the callback that
                // ends the stage re-enters nextStep at the following case.
                _State++;
                _ViewScene1.gameObject.SetActive(true);
                fade(_ViewScene1,0,1,1.5f);
                break;
            case OpenOtherGimmickAnimationState.STEP1:
                _State++;
                StartCoroutine("wait");
                break;
            case OpenOtherGimmickAnimationState.STEP2:
                _State++;
                _ViewScene2.gameObject.SetActive(true);
                fade(_ViewScene2,0,1,0.2f);
                break;
            case OpenOtherGimmickAnimationState.STEP3:
                _State++;
                StartCoroutine("wait");
                break;
            case OpenOtherGimmickAnimationState.CLOSING:
                _State++;
                _ViewScene1.gameObject.SetActive(false);
                fade(_ViewScene2,1 , 0, 1.5f);
                break;
            case OpenOtherGimmickAnimationState.FINISH:
                gameObject.SetActive(false);
                break;
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        nextStep();
    }
}
