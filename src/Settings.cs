/*
 * Keeps the hint mode and the music switch, stored in SaveData under one key. Initialize, also
 * reachable through init, registers with SaveData and then loads. Missing values fall back to EASY
 * and music on.
 */
using UnityEngine;
using System.Xml.Serialization;
[System.Serializable]
public class Settings : XMLSingleton<Settings> , ISaveLoad
{
	private const string SAVE_KEY = "SETTINGS";
	private const string KEY_HINTMODE = "HINTMODE";
	private const string KEY_BGMENABLE = "BGMENABLE";
	
	public Hints.HintMode hintMode{ get; set; }
	public bool bgmEnable{ get; set; }
	
	void ISaveLoad.save(SaveData iSaveData)
	{
		// The enum is saved as its int and cast back on load, so reordering HintMode values
		// changes what saved numbers mean.
		iSaveData.set(SAVE_KEY, KEY_HINTMODE, (int)hintMode);
		iSaveData.set(SAVE_KEY, KEY_BGMENABLE, bgmEnable);
	}
	
	void ISaveLoad.load(SaveData iSaveData)
	{
		hintMode = (Hints.HintMode)iSaveData.get(SAVE_KEY, KEY_HINTMODE, (int)Hints.HintMode.EASY);
		bgmEnable = iSaveData.get(SAVE_KEY, KEY_BGMENABLE, true);
	}
	
	protected override void Initialize()
	{
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(SAVE_KEY, this);
		SingletonMonoBehaviour<SaveData>.GetInstance().load(SAVE_KEY);
	}

	public void init()
	{
		this.Initialize ();
	}
	
	void OnDestroy()
	{
		SaveData _SaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		// A copy destroyed as a duplicate never registered, so it leaves the live registration alone.
		if (!_SaveData || sInstance != this)
		{
			return ;
		}
		
		_SaveData.removeRegister(SAVE_KEY);
	}
}
