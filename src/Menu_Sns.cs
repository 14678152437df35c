/*
 * Share menu: a tap on the Facebook or Twitter button plays the select sound, logs an analytics
 * event and posts a fixed game message with the store link through the native social post binding.
 * Awake must run before any tap, since it caches the sound manager the handler uses.
 */
using UnityEngine;

public class Menu_Sns : BRMenu
{
    const string POST_MESSEGE_MAIN = "Escape Game";

    private SoundManager mSoundManager;

    //----------------------------------------------------------------
    // public method's

    void Awake()
    {
        mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
    }
    //---------------------------------------------------------------------------------
    // button event
    //---------------------------------------------------------------------------------
    public override void OnButtonActionHandler( BRMenuButton iButton )
    {
        // Buttons are told apart by GameObject name; taps on any other button do nothing here.
        if (iButton.name == "FaceBook")
        {
            mSoundManager.PlaySE(SEList.BUTTON_SELECT);

            AnalyticsWrapper.analyticsTrackEvent(
                    "BTN FaceBook",
                    "SNS MENU",
                    string.Empty,
                    0
                    );
            contributeFacebook();
        }
        else if (iButton.name == "Twitter")
        {
            mSoundManager.PlaySE(SEList.BUTTON_SELECT);

            AnalyticsWrapper.analyticsTrackEvent(
                    "BTN Twitter",
                    "SNS MENU",
                    string.Empty,
                    0
                    );
            contributeTwitter();
        }
    }

    //---------------------------------------------------------------------------------
    // SNS event
    //---------------------------------------------------------------------------------
    public void contributeTwitter()
    {
        // 24-hour time on its own last line: a post made at 14:05 ends with the hashtag line
        // followed by a line reading 14:05.
        string time  = System.DateTime.Now.ToString("HH:mm");
        string tipsMessage = "Escape Game - Guest Room\n#guest_room";
        
        string twitterMessage = tipsMessage + "\n" + time;
        SocialPost_Binding.SocialPost(SocialPost_Binding.ServiceType.TWITTER, twitterMessage, AppConst.STORE_URL);
    }

    public void contributeFacebook()
    {
        string tipsMessage = "Escape Game - Guest Room\n#guest_room";

        // The Facebook post carries the same message without the time line.
        string fbMessage = tipsMessage;
        SocialPost_Binding.SocialPost(SocialPost_Binding.ServiceType.FACEBOOK, fbMessage, AppConst.STORE_URL);
    }

    private void BR_FBResult(bool iFlg)
    {
        // Logs only whether the flag reports success or failure.
        if (iFlg)
        {
            Debug.Log("SUCESSEDE");
        }
        else
        {
            Debug.Log("FAILDE");
        }
    }
}
