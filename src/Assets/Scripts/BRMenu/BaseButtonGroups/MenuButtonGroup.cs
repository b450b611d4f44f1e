/*
 * Forwards each tap event, after the base handling, to the nearest BRMenu on this object or one of
 * its ancestors. The menu is looked up in Awake and looked up again on any tap while it is still
 * null.
 */
using UnityEngine;

public class MenuButtonGroup : ButtonGroup
{
	private BRMenu    mMenu;
	
	public override void TapDown( TapBehaviour iTapBehaviour )
	{
		base.TapDown(iTapBehaviour);
		
		// The menu is looked up again here in case none was found at Awake; if there is still
		// none, the event is only logged.
		if ( mMenu == null )
		{
			SetMenu();
		}
		
		if ( mMenu == null )
		{
			Debug.Log("nothing parent menu");
			return;
		}
		
		mMenu.OnButtonActionHandler(this);
	}
	
	public override void TapUp( TapBehaviour iTapBehaviour )
	{
		base.TapUp(iTapBehaviour);
		
		if ( mMenu == null )
		{
			SetMenu();
		}
		
		if ( mMenu == null )
		{
			Debug.Log("nothing parent menu");
			return;
		}
		
		mMenu.OnButtonActionHandler(this);
	}
	
	public override void Tapped( TapBehaviour iTapBehaviour )
	{
		base.Tapped(iTapBehaviour);
		
		if ( mMenu == null )
		{
			SetMenu();
		}
		
		if ( mMenu == null )
		{
			Debug.Log("nothing parent menu");
			return;
		}
		
		mMenu.OnButtonActionHandler(this);
	}
	
	public override void TapPress( TapBehaviour iTapBehaviour )
	{
		base.TapPress(iTapBehaviour);
		
		if ( mMenu == null )
		{
			SetMenu();
		}
		
		if ( mMenu == null )
		{
			Debug.Log("nothing parent menu");
			return;
		}
		
		mMenu.OnButtonActionHandler(this);
	}
	
	public void SetMenu()
	{
		// This object is checked first, then each parent in turn; if no level has a BRMenu, mMenu
		// ends up null.
		for ( Transform item = transform; item != null;  item = item.parent)
		{
			mMenu = item.GetComponent<BRMenu>();
			if( mMenu != null ) break;
		}
	}
	
	public void SetMenu(BRMenu iMenu)
	{
		mMenu = iMenu;
	}
	
	protected override void Awake()
	{
		base.Awake ();
		mMenu = null;
		SetMenu();
	}
	
}
