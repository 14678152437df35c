/*
 * Counts play time in seconds by adding Time.deltaTime each frame while counting, and saves and
 * loads the total through SaveData under SAVE_KEY. Initialize keeps the object across scene loads,
 * starts it stopped, registers it and loads the stored value, defaulting to 0.
 */
using UnityEngine;

public class TimerManager : SingletonMonoBehaviour<TimerManager>,ISaveLoad
{
	const string SAVE_KEY = "TIME_MANAGER";
	const string KEY_TIMER = "Timer";

	private float mTimer;
	private bool mIsCounting;
	private SaveData mSaveData;

	void ISaveLoad.save(SaveData iSaveData){
		iSaveData.set(SAVE_KEY,KEY_TIMER,mTimer);
	}
	void ISaveLoad.load(SaveData iSaveData){
		mTimer = iSaveData.get(SAVE_KEY,KEY_TIMER,0f);
	}

	public float getTimer()
	{
		return mTimer;
	}
	public void stop()
	{
		mIsCounting = false;
	}
	public void start()
	{
		mIsCounting = true;
		// New game's SaveData.reset drops every registration; register again (a repeat is ignored).
		mSaveData.addRegister(SAVE_KEY,this);
	}
	public void reset()
	{
		mTimer = 0;
	}
	private void Update()
	{
		if(mIsCounting)
		{
			mTimer += Time.deltaTime;
		}
	}
	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
		stop();
		mSaveData = SaveData.GetInstance();
		mSaveData.addRegister(SAVE_KEY,this);
		mSaveData.load(SAVE_KEY);
	}
	private void OnDestroy()
	{
		// SaveData may already be destroyed at shutdown; in that case Unity's null check skips
		// unregistering.
		if(!mSaveData){
			return;
		}
		mSaveData.removeRegister(SAVE_KEY);
	}
}
