/*
 * Keeps a registry of ISaveLoad objects by key and persists values through PlayerPrefs. save asks
 * each registered object to save itself and then flushes, and it runs on pause and on quit; load
 * runs one or all of them. The set and get overloads store under prefix_key, so ("room", "3")
 * becomes room_3.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SaveData : SingletonMonoBehaviour<SaveData>
{
	[System.Serializable]
	private class SaveDataDictionary : Dictionary<string, ISaveLoad>{}

	private SaveDataDictionary mSaveDatas;

	public void addRegister(string iKey, ISaveLoad iSaveLoad)
	{
		// A repeated key is logged and ignored, so the first registration stays.
		if(mSaveDatas.ContainsKey(iKey))
		{
			Debug.Log("Add Resigiter Key["+iKey+"] is already exists.");
			return;
		}
		mSaveDatas.Add(iKey, iSaveLoad);
	}
	public void removeRegister( string iKey )
	{
		if(!mSaveDatas.ContainsKey(iKey))
		{
			Debug.Log("Remove Register Key["+iKey+"] is not found.");
			return;
		}
		mSaveDatas.Remove(iKey);
	}

	public void reset() {
		if(mSaveDatas != null)
		{
			mSaveDatas.Clear ();
		}
		// Deletes every PlayerPrefs key, including the HAS_SAVE_DATA flag, so hasSaveData reports
		// false again afterwards.
		PlayerPrefs.DeleteAll ();
	}

	public void save()
	{
		foreach(ISaveLoad saveSerialize in mSaveDatas.Values)
		{
			Debug.Log(saveSerialize.ToString());
			saveSerialize.save( this );
		}
		// Flushes all values set by the registered objects.
		PlayerPrefs.Save ();
	}
	public void load( string iKey )
	{
		if(!mSaveDatas.ContainsKey(iKey))
		{
			return;
		}
		mSaveDatas[iKey].load( this );
	}
	private void load()
	{
		foreach(ISaveLoad saveSerialize in mSaveDatas.Values)
		{
			saveSerialize.load( this );
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if(pauseStatus)
		{
			this.save ();
		}
	}

	public bool hasSaveData()
	{
		string key = "HAS_SAVE_DATA";
		// The first call sets the flag and returns false, and every later call returns true, so
		// the check itself marks save data as present.
		if(PlayerPrefs.GetInt (key, 0) != 1)
		{
			PlayerPrefs.SetInt (key, 1);
			return false;
		}
		return true;
	}
	void OnApplicationQuit ()
	{
		this.save ();
	}

	public void set( string iPrefix, string iKey, int iValue )
	{
		PlayerPrefs.SetInt( Combine( iPrefix, iKey ), iValue );
	}
	
	public void set( string iPrefix, string iKey, float iValue )
	{
		PlayerPrefs.SetFloat( Combine( iPrefix, iKey ), iValue );
	}

	public void set( string iPrefix, string iKey, string iValue )
	{
		PlayerPrefs.SetString( Combine( iPrefix, iKey ), iValue );
	}

	public void set( string iPrefix, string iKey, bool iValue )
	{
		// Bools are stored as the ints 1 and 0, and the matching get overload counts only exactly
		// 1 as true.
		this.set(iPrefix, iKey, (iValue?1:0));
	}


	public int get( string iPrefix, string iKey, int iDefault )
	{
		return PlayerPrefs.GetInt(Combine(iPrefix, iKey), iDefault);
	}

	public float get( string iPrefix, string iKey, float iDefault )
	{
		return PlayerPrefs.GetFloat(Combine (iPrefix, iKey), iDefault);
	}

	public string get( string iPrefix, string iKey, string iDefault)
	{
		return PlayerPrefs.GetString (Combine (iPrefix, iKey), iDefault);
	}

	public bool get( string iPrefix, string iKey, bool iDefault )
	{
		return 1 == this.get(iPrefix, iKey, (iDefault?1:0));
	}
	
	protected override void Initialize ()
	{
		mSaveDatas = new SaveDataDictionary ();
		mSaveDatas.Clear ();
	}

	string Combine( string iPrefix, string iKey )
	{
		return iPrefix +"_"+ iKey;
	}

}
