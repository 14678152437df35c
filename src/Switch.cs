/*
 * Keeps an on/off flag and shows switch_On or switch_Off to match; either object may be null. Only
 * reverseSwitch plays the light-switch sound.
 */
using UnityEngine;

public class Switch : MonoBehaviour {

	public GameObject switch_On;
	public GameObject switch_Off;
	public bool startOFF = true;

	private bool mIsSwitch;
	private SoundManager mSoundManager;

	public bool isSwitch()
	{
		return mIsSwitch;
	}
	
	public void reverseSwitch()
	{
		setSwitch(!mIsSwitch);
		mSoundManager.PlaySE(SEList.LIGHT_SWITCH);		
	}
	public void setSwitch(bool iIsSwitiON)
	{
		if(switch_On != null){
			switch_On.SetActive(iIsSwitiON);
		}
		if(switch_Off != null){
			switch_Off.SetActive(!iIsSwitiON);
		}
		mIsSwitch = iIsSwitiON;
	}
	
	[ContextMenu("ON")]
	public void setON()
	{
		setSwitch(true);
	}
	
	[ContextMenu("OFF")]
	public void setOFF()
	{
		setSwitch(false);
	}
	
	private void Awake()
	{
		// With startOFF false nothing is applied, so mIsSwitch stays false while both objects keep
		// their scene state.
		if(startOFF){
			setSwitch(false);
		}
		mSoundManager = SoundManager.GetInstance();
	}
}
