/*
 * Ties a tap open/close gimmick to the room light. Awake opens or closes it from the brightness
 * state, and each tap sets the light to the new open state.
 */
using UnityEngine;

public class Gimmick_LightButton : Gimmick_TappedOpenClose 
{
	private BrightnessManager mBrightnessManager;
	
	public override void Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped( iTapBehaviour );
		mBrightnessManager.setLight( isOpen() );
		mBrightnessManager.updateState();
	}
	
	protected override void Awake()
	{
		base.Awake();
		mBrightnessManager = SingletonMonoBehaviour<BrightnessManager>.GetInstance();
		if( mBrightnessManager.isLight() )
		{
			open();
		} else	{
			close();
		}
	}
}
