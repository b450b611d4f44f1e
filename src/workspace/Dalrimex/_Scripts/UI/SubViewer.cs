/*
 * A Viewer that shows a blind object whenever a view is opened and hides it on close. Flicking
 * down closes it.
 */
using UnityEngine;

public class SubViewer : Viewer
{
	public GameObject blind;
	
	public override void flick_down ()
	{
		close();
	}
	
	/// <summary>
	/// The id and string overloads both route to the View overload, so the blind is shown on every
	/// path.
	/// </summary>
	public override void changeView (int iViewID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iViewID), iTransitionType);
	}
	
	public override void changeView (string iStringID, TransitionType iTransitionType)
	{
		changeView(mViews.GetView(iStringID), iTransitionType);
	}
	
	public override void changeView (View iChangeView, TransitionType iTransitionType)
	{
		base.changeView (iChangeView, iTransitionType);
		
		blind.SetActive(true);
	}
	
	public override void close ()
	{
		base.close ();
		blind.SetActive(false);	
	}
	
	protected override void Awake ()
	{
		base.Awake ();
	}
	
	private void onTappedHandler(BRMenuButton iButton)
	{
		// Only a button whose GameObject name is exactly "close" closes the viewer, and other
		// buttons are ignored.
		if (iButton.name == "close"){
			close();
		}
	}
}
