/*
 * Plays both swipe guide animations once a tap from the object named Blind arrives, then destroys
 * its own game object when the left animation stops.
 */
using UnityEngine;

public class Guide_Swipes : ButtonGroup {
	
	public Animation guideSwipe_left;
	public Animation guideSwipe_right;
	
	private bool mIsTapped;
	
	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		if (mIsTapped == true) return;
		
		if (iTapBehaviour.name == "Blind")
		{ 
			this.finish();
			mIsTapped = true;
		}
	}

	public void finish()
	{
		
		this.guideSwipe_left.Play("Guide_Swipe");	
		this.guideSwipe_right.Play("Guide_Swipe");	
		
	}

	void Update ()
	{
		if(!mIsTapped) return;
		
		// Only the left animation is checked.
		if (!this.guideSwipe_left.isPlaying)
		{
			
			Destroy(this.gameObject );
			
		}

	}   
	
	protected override void Awake()
	{
		base.Awake ();
		mIsTapped = false;
	}    
	
}
