/*
 * Music on/off button. Start applies the state held in Settings, and each tap flips it.
 * setBGMEnable swaps the on and off objects, writes the flag to Settings, plays the title BGM or
 * stops the music, and saves SaveData at once so the change persists.
 */
using UnityEngine;

public class ToggleButton : ButtonGroup {
    public GameObject OnObject;
    public GameObject OffObject;
    
    private bool _bgmEnable;

    public bool BgmEnable{ get{ return _bgmEnable; } }

	private void Start()
	{
		setBGMEnable(SingletonMonoBehaviour<Settings>.GetInstance().bgmEnable);
	}
	
	public override void Tapped (TapBehaviour iTapBehaviour)
	{
		base.Tapped (iTapBehaviour);
		// Flips the value held in Settings, not the local _bgmEnable copy.
		setBGMEnable(!SingletonMonoBehaviour<Settings> .GetInstance().bgmEnable);
	}
    public void setBGMEnable(bool iBgmEnable){
        
        _bgmEnable = iBgmEnable;
		
        if(iBgmEnable){
            OnObject.SetActive(true);
            OffObject.SetActive(false);
            
            SingletonMonoBehaviour<Settings>.GetInstance().bgmEnable = true;
            
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlayBGM(BGMList.TITLE , 0.5f , 0.1f);

        }else{
            OnObject.SetActive(false);
            OffObject.SetActive(true);
            
            SingletonMonoBehaviour<Settings>.GetInstance().bgmEnable = false;
 
			SingletonMonoBehaviour<SoundManager>.GetInstance().StopBGM(0.5f);
        }
        
        SingletonMonoBehaviour<SaveData>.GetInstance().save();
    }
}
