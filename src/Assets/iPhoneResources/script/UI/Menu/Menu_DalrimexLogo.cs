using UnityEngine;

/// <summary>
/// Dalrimex logo scene menu: goes on to the project logo
/// </summary>
public class Menu_DalrimexLogo : BRTransitionMenu {
	
	// seconds before the next scene
	const float WAIT_TIME = 2.0f;

	// time the logo has been seen
	private float mWaitTimer;
	
	public override void bootUpdate()
	{
		if(mWaitTimer > WAIT_TIME) return;
		mWaitTimer += Time.deltaTime;
		if(mWaitTimer > WAIT_TIME)
		{
			Application.LoadLevel(Scene.PROJECT_LOGO.ToString());
		}
	}
}
