/*
 * Title screen menu. Start greys out and disables the continue button when no save data exists,
 * and the handler starts play either by continuing or by a new game. A new game over existing data
 * asks for confirmation, resets save data, timer and settings, then asks for easy or normal hint
 * mode; on a first play only the difficulty is asked. Every path that starts play ends in
 * changeMainScene, which leaves for the main scene and locks input. onBringIn must run before any
 * tap, since it fills the manager fields and unlocks input.
 */
using UnityEngine;

public class Menu_Title : BRTransitionMenu
{
    public DownloadView _DownloadView;

    private SceneManager mSceneManager;
    private SoundManager mSoundManager;
    /// <summary>
    /// True once a tap has begun a scene change or opened the new-game dialogs; the handler ignores
    /// taps while it is set.
    /// </summary>
    private bool mInputed;
    private bool mIsFirst;
    //---------------------------------------------------------------------------------
    // public method's
    void Start()
    {
        if (! SingletonMonoBehaviour<SaveData>.GetInstance().hasSaveData())
        {
            mIsFirst = true;
            // 続きからはじめるボタンを無効化する
            Transform continueBtn = gameObject.transform.FindChild("buttons/btn_continue");
            // Removing the button component and the collider leaves the grey sprite unable to
            // receive taps.
            continueBtn.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            Destroy(continueBtn.GetComponent<BRMenuButton>());
            Destroy(continueBtn.GetComponent<BoxCollider>());
        }
        else
        {
            mIsFirst = false;
        }
    }
    //---------------------------------------------------------------------------------
    // button event
    //---------------------------------------------------------------------------------
    public override void OnButtonActionHandler( BRMenuButton iButton )
    {
        if (mInputed)
        {
            return;
        }

        if (iButton.name == "btn_continue")
        {
            changeMainScene();

            AnalyticsWrapper.analyticsTrackEvent(
                    "BTN START",
                    "TITLE MENU",
                    string.Empty,
                    0
                    );
        }
        else if (iButton.name == "btn_start")
        {
            // Input is locked at once so the dialogs cannot be opened twice; only a "no" answer to
            // the reset question unlocks it again.
            mInputed = true;
            if (! mIsFirst)
            {
                // Labels are yes, no and close; the callback gets true when the first button is
                // chosen.
                DialogManager.Instance.SetLabel("はい", "いいえ", "閉じる");
                DialogManager.Instance.ShowSelectDialog("最初からプレイしますか？（セーブデータはリセットされます）", (bool aResult) =>
                {
                    // YESならば難易度選択へ
                    // NOならば何もしない
                    if (aResult)
                    {
                        DialogManager.Instance.SetLabel("イージー", "ノーマル", "閉じる");
                        // aIsEasy is true when the first, "easy" button is chosen.
                        DialogManager.Instance.ShowSelectDialog("難易度を選択してください。", (bool aIsEasy) =>
                        {
                            // 初期化作業
                            bool bgmEnable = SingletonMonoBehaviour<Settings>.GetInstance().bgmEnable;
                            SingletonMonoBehaviour<SaveData>.GetInstance().reset();
                            SingletonMonoBehaviour<TimerManager>.GetInstance().reset();
                            SingletonMonoBehaviour<SaveData>.GetInstance().hasSaveData();
                            SingletonMonoBehaviour<Settings>.GetInstance().init();
                            SingletonMonoBehaviour<Settings>.GetInstance().bgmEnable = bgmEnable;
                            SingletonMonoBehaviour<SaveData>.GetInstance().save();

                            // YESならば難易度Easy
                            // NOならば難易度Normal
                            if (aIsEasy)
                            {
                                // The hint mode is set after save(); changeMainScene then goes
                                // through SceneManager.changeScene, which calls save again.
                                SingletonMonoBehaviour<Settings>.GetInstance().hintMode = Hints.HintMode.EASY;
                            }
                            else
                            {
                                SingletonMonoBehaviour<Settings>.GetInstance().hintMode = Hints.HintMode.NORMAL;
                            }

                            changeMainScene();

                            AnalyticsWrapper.analyticsTrackEvent(
                                    "BTN START",
                                    "TITLE MENU",
                                    string.Empty,
                                    0
                                    );
                        }
                                                             );
                    }
                    else
                    {
                        mInputed = false;
                    }
                }
                                                       );
            }
            else
            {
                DialogManager.Instance.SetLabel("イージー", "ノーマル", "閉じる");
                // With no save data there is nothing to reset, so only the difficulty is asked.
                DialogManager.Instance.ShowSelectDialog("難易度を選択してください。", (bool aResult) =>
                {
                    if (aResult)
                    {
                        SingletonMonoBehaviour<Settings>.GetInstance().hintMode = Hints.HintMode.EASY;
                    }
                    else
                    {
                        SingletonMonoBehaviour<Settings>.GetInstance().hintMode = Hints.HintMode.NORMAL;
                    }

                    SingletonMonoBehaviour<SaveData>.GetInstance().hasSaveData();
                    changeMainScene();

                    AnalyticsWrapper.analyticsTrackEvent(
                            "BTN START",
                            "TITLE MENU",
                            string.Empty,
                            0
                            );
                }
                                                       );
            }
        }
        else if (iButton.name == "btn_moregames")
        {
            AnalyticsWrapper.analyticsTrackEvent(
                    "BTN MORE GAMES",
                    "TITLE MENU",
                    string.Empty,
                    0
                    );

            string url = string.Empty;
            
            url = "https://play.google.com/store/apps/developer?id=Dalrimex";
            
            // The page opens only when a URL is set.
            if (url != string.Empty)
            {
                Application.OpenURL(url);
            }
        }
    }

    /// <summary>
    /// Shared by every start path: begins the transition, plays the select sound and locks further
    /// input.
    /// </summary>
    void changeMainScene()
    {
        mSceneManager.changeScene(Scene.MAIN);
        mSoundManager.PlaySE(SEList.BUTTON_SELECT);
        mInputed = true;
    }
    public override void onBringIn()
    {
        base.onBringIn();
        // The managers are fetched here, so changeMainScene depends on onBringIn having run first.
        mSceneManager = SingletonMonoBehaviour<SceneManager>.GetInstance();
        mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
        mInputed = false;
    }
}
