/*
 * Passes on only the one tap event chosen by reactionType and ignores the rest; OnTappedExit is
 * not filtered, so the release tween and group callback still run.
 */
using UnityEngine;

public class TapTypeBehaviour : TapBehaviour {
	public enum ReactionType{
		TAP, DOWN, UP, PRESS,
	}
	
	public ReactionType reactionType;
	
	public override void TapDown(ref RaycastHit iHit) {
		if( reactionType != ReactionType.DOWN ){
			return;
		}

		base.TapDown (ref iHit);
	}
	
	public override void TapUp(ref RaycastHit iHit) {
		if( reactionType != ReactionType.UP ){
			return;
		}
		
		base.TapUp (ref iHit);
	}
	
	public override void Tapped( ref RaycastHit iHit ) {
		if( reactionType != ReactionType.TAP ){
			return;
		}
		
		base.Tapped (ref iHit);
	}
	
	public override void TapPress (ref RaycastHit iHit) {
		if( reactionType != ReactionType.PRESS ){
			return;
		}
		
		base.TapPress (ref iHit);
	}
}
