using UnityEngine;

/// <summary>
/// The room's viewer: flick left and right to go round the walls, down to go back
/// </summary>
public class MainViewer : Viewer
{
	public override void flick_left ()
	{
		changeView(mCurrentView.getLeftViewID(), TransitionType.FADE_IN);
	}
	
	public override void flick_right ()
	{
		changeView(mCurrentView.getRightViewID(), TransitionType.FADE_IN);
	}
	
	public override void flick_down ()
	{
		if (!mCurrentView.isFlickPrev()) return;
		changeView(mCurrentView.getPrevViewID(true), TransitionType.FADE_IN);
	}
	
	// open the first view of the room
	private void Start ()
	{
		changeView(mViews.GetViews()[0], TransitionType.NONE);
	}
}
