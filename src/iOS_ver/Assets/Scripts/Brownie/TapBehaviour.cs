using UnityEngine;

/// <summary>
/// TapBehaviour
/// The tappable part of an object (with its Collider).
/// Hands each tap to the nearest ButtonGroup on itself or a parent.
/// </summary>
public class TapBehaviour : MonoBehaviour
{
	private ButtonGroup mButtonGroup;	// the group that gets the taps

	public virtual void TapDown(ref RaycastHit iHit)
	{
		if(!hasButtonGroup()) return;
		mButtonGroup.TapDown(this);
		mButtonGroup.OnButtonActionHandler(this);
	}

	public virtual void TapUp(ref RaycastHit iHit)
	{
		if(!hasButtonGroup()) return;
		mButtonGroup.TapUp(this);
		mButtonGroup.OnButtonActionHandler(this);
	}

	public virtual void Tapped(ref RaycastHit iHit)
	{
		if(!hasButtonGroup()) return;
		mButtonGroup.Tapped(this);
		mButtonGroup.OnButtonActionHandler(this);
	}

	public virtual void TapPress(ref RaycastHit iHit)
	{
		if(!hasButtonGroup()) return;
		mButtonGroup.TapPress(this);
		mButtonGroup.OnButtonActionHandler(this);
	}

	public virtual void OnTappedExit()
	{
		if(!hasButtonGroup()) return;
		mButtonGroup.OnTappedExit(this);
	}

	protected virtual void Awake()
	{
		setButtonGroup();
	}

	// find the nearest group, from this object up its parents
	private void setButtonGroup()
	{
		for(Transform lParent = transform; lParent != null; lParent = lParent.parent)
		{
			mButtonGroup = lParent.GetComponent<ButtonGroup>();
			if(mButtonGroup != null) break;
		}
	}

	// look again when there is no group yet
	private bool hasButtonGroup()
	{
		if(mButtonGroup == null) setButtonGroup();
		return mButtonGroup != null;
	}
}
