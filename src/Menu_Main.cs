/*
 * Main-game overlay menu that routes taps on the home, arrow and hint buttons and shows or hides
 * the arrows for each view. Taps go through OnButtonActionHandler, which first closes any open UI
 * window (except for the hint button). It turns the arrow buttons into flicks on the viewer
 * manager's front viewer and leaves for the title scene on home. changeView must be called with
 * each newly shown view so that only arrows leading somewhere stay active.
 */
using UnityEngine;

public class Menu_Main : BRMenu
{
    public ViewerManager viewManager;
    public GameObject arrowRigth;
    public GameObject arrowPrev;
    public GameObject arrowLeft;

    /// <summary>
    /// Set once home is tapped; every later tap is ignored while the scene change runs.
    /// </summary>
    private bool mIsTapHomeBtn = false;
    private UIWindowManager mUIWindowManager;
    bool mShowAd;

    //--------------------------------------------------------------
    // events
    public override void OnButtonActionHandler( BRMenuButton iButton )
    {
        // The hint button is left out here so that it can write into an item text window that is
        // already open.
        if (iButton.name != "Btn_Hint" && mUIWindowManager.isOpen())
        {
            mUIWindowManager.close();
        }
        if (mIsTapHomeBtn)
        {
            return;
        }
        if (iButton.name == "Btn_Home")
        {
            SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(Scene.TITLE);
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.BUTTON_SELECT);
            mIsTapHomeBtn = true;
        }
        else if (iButton.name == "PrevArrow")
        {
            // Arrow names map to the opposite flick direction: the left arrow flicks right and the
            // right arrow flicks left, as a swipe would.
            viewManager.getFrontViewer().flick_down();
        }
        else if (iButton.name == "LeftArrow")
        {
            viewManager.getFrontViewer().flick_right();
        }
        else if (iButton.name == "RightArrow")
        {
            viewManager.getFrontViewer().flick_left();
        }
        else if (iButton.name == "Btn_Hint")
        {
            if (mUIWindowManager.isOpen_ItemTextWindow())
            {
                Item item = mUIWindowManager.getItemWindowItem();
                 mUIWindowManager.showItemTextWindowMessage(item.Comment);
            }
            else
            {
                Hint hint = SingletonMonoBehaviour<Hints>.GetInstance().GetHint();
                mUIWindowManager.openTextWindow(gameObject, hint.Comment);
            }
            // mShowAd starts false and flips after every hint tap, so the ad runs on the 2nd, 4th,
            // 6th tap and so on.
            if (mShowAd)
            {
                GameObject parentAd = GameObject.Find("AdfurikunUtility");
                if (parentAd != null)
                {
                    AdfurikunUtility adfurikunUtility = parentAd.GetComponent<AdfurikunUtility>();
                    if (adfurikunUtility != null)
                    {
                        adfurikunUtility.showIntersAd(null, 1);
                    }
                }
            }
            mShowAd = !mShowAd;
        }
    }

    public void changeView(View iView)
    {
        arrowPrev.SetActive(iView.isFlickPrev());
        // A neighbour view ID of 0 means there is no view on that side, so its arrow is hidden.
        arrowRigth.SetActive(iView.getRightViewID() == 0 ? false : true);
        arrowLeft.SetActive(iView.getLeftViewID() == 0 ? false : true);
    }

    //--------------------------------------------------------------
    // private method's
    void Awake()
    {
        mIsTapHomeBtn = false;
        mUIWindowManager = SingletonMonoBehaviour<UIWindowManager>.GetInstance();
        mShowAd = false;
    }
}
