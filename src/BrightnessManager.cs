/*
 * Tracks a light flag and a curtain flag, combines them into one BrightnessState, and pushes that
 * state to every registered ViewBrightness. Only the light flag is saved: the manager registers
 * itself with SaveData under its key and loads right away in Initialize. Views join through
 * addRegister, and updateState sets the combined state and then calls updateStatus on each view.
 * setState overwrites the stored state without notifying any view.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class BrightnessManager : SingletonMonoBehaviour<BrightnessManager>, ISaveLoad
{
    private const string SAVE_KEY = "BRIGHTNESS_MANAGER";
    private const string KEY_IS_LIGHT = "isLight";

    private BrightnessState mState;
    /// <summary>
    /// Only Initialize assigns this flag, and it sets it to false.
    /// </summary>
    private bool mIsCurtain;
    private bool mIsLight;

    private BrightnessList mBrightnessList;

    void ISaveLoad.save(SaveData iSaveData)
    {
        iSaveData.set(SAVE_KEY, KEY_IS_LIGHT, this.isLight());
    }
    void ISaveLoad.load(SaveData iSaveData)
    {
        // With no saved value, the light defaults to on.
        this.setLight(iSaveData.get(SAVE_KEY, KEY_IS_LIGHT, true));
    }

    public bool isCurtain()
    {
        return mIsCurtain;
    }

    public bool isLight()
    {
        return mIsLight;
    }
    public void setLight(bool iIs)
    {
        mIsLight = iIs;
    }

    public void setState(BrightnessState iState)
    {
        mState = iState;
    }

    public BrightnessState getState()
    {
        return mState;
    }

    public void addRegister(ViewBrightness iViewBrightness)
    {
        // A view registered twice is logged and ignored, so updateLists updates each view once.
        if (mBrightnessList.Contains(iViewBrightness))
        {
            Debug.Log("Add Resigiter Key[" + iViewBrightness.name + "] is already exists.");
            return;
        }

        mBrightnessList.Add(iViewBrightness);
    }
    public void removeRegister(ViewBrightness iViewBrightness)
    {
        if (mBrightnessList.Contains(iViewBrightness) == false)
        {
            Debug.Log("Add Resigiter Key[" + iViewBrightness.name + "] is not found.");
            return;
        }

        mBrightnessList.Remove(iViewBrightness);
    }

    /// <summary>
    /// Sets the state from the light and curtain flags and has every registered view show it.
    /// </summary>
    public void updateState()
    {
        // Example: light on and curtain off gives LIGHT_ON_CURTAIN_OFF.
        mState = mIsLight ? (mIsCurtain ? BrightnessState.LIGHT_ON_CURTAIN_ON : BrightnessState.LIGHT_ON_CURTAIN_OFF)
                          : (mIsCurtain ? BrightnessState.LIGHT_OFF_CURTAIN_ON : BrightnessState.LIGHT_OFF_CURTAIN_OFF);
        updateLists();
    }

    private void updateLists()
    {
        foreach (ViewBrightness _brightness in mBrightnessList)
        {
            _brightness.updateStatus();
        }
    }

    protected override void Initialize()
    {
        SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(BrightnessManager.SAVE_KEY, this);
        SingletonMonoBehaviour<SaveData>.GetInstance().load(BrightnessManager.SAVE_KEY);

        mIsCurtain = false;
        // The list must exist before updateState, which walks it. Loading earlier works because
        // setLight only stores the flag.
        mBrightnessList = new BrightnessList();

        this.updateState();
    }

    private void OnDestroy()
    {
        SaveData _instance = SingletonMonoBehaviour<SaveData>.GetInstance();
        // Unity's bool conversion skips unregistering when GetInstance gives null or an already
        // destroyed object.
        if (_instance)
        {
            _instance.removeRegister(BrightnessManager.SAVE_KEY);
        }
    } 

    private class BrightnessList : List<ViewBrightness>
    {
    }
}
