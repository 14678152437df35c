/*
 * Fold-out system menu: tapping the open button slides the menu buttons out to the right of it and
 * fades them in, and a second tap slides them back under it and fades them out. Awake stacks the
 * buttons and hides them, open and close start iTween moves, and onFinishOpenCloseAnimation, named
 * as the iTween completion callback, clears the busy flag that blocks taps during a slide. mIsOpen
 * is toggled right after a slide starts, so it holds the state being moved toward.
 */
using UnityEngine;
using System.Collections;

public class Menu_SystemButton : BRMenu
{
    const float BUTTON_SPACE = 100.0f;
    const float BUTTON_OFFSET = 150.0f;
    const float OPEN_ANIME_TIME = 0.25f;

    // member's

    public BRMenuButton openButton;
    public BRMenuButton[] menuButtons;

    bool mIsOpen; // 展開中はTRUE
    bool mAnimationing; // 開閉中はTRUE

    //------------------------------------------------------------------------
    // public method's
    public override void OnButtonActionHandler( BRMenuButton iButton )
    {
        // Taps are dropped while a slide runs.
        if (mAnimationing)
        {
            return;
        }
        // Only the open button is acted on in this handler; taps on the menu buttons themselves do
        // nothing here.
        if (iButton.name == openButton.name)
        {
            if (mIsOpen)
            {
                close();
            }
            else
            {
                open();
            }
            mIsOpen = !mIsOpen;
            mAnimationing = true;
        }
    }

    //------------------------------------------------------------------------
    // private method's

    // メニューを開く
    void open()
    {
        float baseX = openButton.transform.position.x;

        for (int i = 0; i < menuButtons.Length; ++i)
        {
            // Buttons sit 150 units past the open button and 100 apart; with the open button at x
            // = 0, three buttons land at 150, 250 and 350.
            float x = baseX + BUTTON_OFFSET + (BUTTON_SPACE * i);
            Hashtable moveParam = new Hashtable();
            moveParam.Add("x", x);
            moveParam.Add("time", OPEN_ANIME_TIME);
            // Every button's tween sends this callback, so the busy flag clears when the first of
            // these equal-length slides ends.
            moveParam.Add("oncomplete", "onFinishOpenCloseAnimation");
            moveParam.Add("oncompletetarget", gameObject);
            moveParam.Add("easetype", iTween.EaseType.linear);
            iTween.MoveTo(menuButtons[i].gameObject, moveParam);
            iTween.FadeTo(menuButtons[i].gameObject, 1.0f, OPEN_ANIME_TIME);
        }
    }
    // メニューを閉じる
    void close()
    {
        float baseX = openButton.transform.position.x;

        for (int i = 0; i < menuButtons.Length; ++i)
        {
            Hashtable moveParam = new Hashtable();
            moveParam.Add("x", baseX);
            moveParam.Add("time", OPEN_ANIME_TIME);
            moveParam.Add("oncomplete", "onFinishOpenCloseAnimation");
            moveParam.Add("oncompletetarget", gameObject);
            moveParam.Add("easetype", iTween.EaseType.linear);
            iTween.MoveTo(menuButtons[i].gameObject, moveParam);
            iTween.FadeTo(menuButtons[i].gameObject, 0.0f, OPEN_ANIME_TIME);
        }
    }

    //------------------------------------------------------------------------
    // events
    void onFinishOpenCloseAnimation()
    {
        mAnimationing = false;
    }

    //------------------------------------------------------------------------
    // unity
    void Awake()
    {
        mIsOpen = false;
        mAnimationing = false;

        int count = 0;
        foreach (BRMenuButton menuButton in menuButtons)
        {
            count += 1;
            // Each button gets its own depth (1, 2, 3, ...) at the parent's origin, and the
            // zero-time fade makes it invisible before the first open.
            menuButton.transform.localPosition = Vector3.forward * count;
            iTween.FadeTo(menuButton.gameObject, 0.0f, 0.0f);
        }
    }
}
