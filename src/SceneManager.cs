/*
 * Scene transition singleton: changeScene saves, starts a white fade and remembers the target
 * scene, and Update loads that scene once the transition manager reports IDLE.
 */
using UnityEngine;

public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
    //---------------------------------------------------------------------------------
    // private member's
    TransitionManager mTransitionManager;
    
    bool mIsSettedNextScene;
    Scene mNextScene;
    SaveData mSaveData;

    //---------------------------------------------------------------------------------
    // public method's
    public void changeScene( Scene iScene )
    {
        // シーン遷移
        mSaveData.save();
        mTransitionManager.whiteFadeIN();
        mNextScene = iScene;
        // A later call before the load replaces the target scene, so the last one set is loaded.
        mIsSettedNextScene = true;
    }

    //---------------------------------------------------------------------------------
    // private method's
    protected override void Initialize()
    {
        mTransitionManager = SingletonMonoBehaviour<TransitionManager>.GetInstance();
        mIsSettedNextScene = false;

        mSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
    }
    void Update()
    {
        if (! mIsSettedNextScene)
        {
            return;
        }
        if (mTransitionManager.isState(TransitionState.IDLE))
        {
            // The enum name is the level name, so Scene.TITLE loads "TITLE"; clearing the flag
            // stops repeat loads.
            Application.LoadLevel(mNextScene.ToString());
            mIsSettedNextScene = false;
        }
    }
}
