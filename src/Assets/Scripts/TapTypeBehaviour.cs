/*
 * A tap receiver that passes exactly one kind of touch event on to the base TapBehaviour, chosen
 * by reactionType. Every other event is dropped before it reaches the base handler.
 */
using UnityEngine;

/// <summary>
/// TapTypeBehaviour
/// TapBehaviourの反応型
/// </summary>
public class TapTypeBehaviour : TapBehaviour 
{
	/// <summary>
	/// Defaults to TAP, so only completed taps get through unless this is changed.
	/// </summary>
	public ReactionType reactionType = ReactionType.TAP;
	
	public enum ReactionType
	{
		TAP = 0,
		DOWN = 1,
		UP = 2,
		PRESS = 3,
	}

	public override void TapDown(ref RaycastHit iHit)
	{
		if(reactionType != ReactionType.DOWN) return;
		base.TapDown(ref iHit);
	}
	
	public override void TapUp(ref RaycastHit iHit)
	{
		if(reactionType != ReactionType.UP) return;
		base.TapUp (ref iHit);
	}

	public override void Tapped(ref RaycastHit iHit)
	{
		if(reactionType != ReactionType.TAP) return;
		base.Tapped(ref iHit);
	}

	public override void TapPress(ref RaycastHit iHit)
	{
		if(reactionType != ReactionType.PRESS) return;
		base.TapPress(ref iHit);
	}
}
