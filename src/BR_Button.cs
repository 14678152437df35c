/*
 * On tap, sends onTappedHandler with this button to the handler object, if one is set, without
 * requiring a receiver.
 */
using UnityEngine;

public class BR_Button : TapBehaviour 
{

	public GameObject handler;

	private const string ON_TAPPED_HANDLER = "onTappedHandler";

	public override void Tapped (ref RaycastHit iHit)
	{
		base.Tapped (ref iHit);

		if( !handler )
			return;

		handler.SendMessage (ON_TAPPED_HANDLER, this, SendMessageOptions.DontRequireReceiver);
	}

}
