using UnityEngine;

/// <summary>
/// Menu of the Dalrimex logo scene
/// </summary>
public class Menu_DalrimexLogo : BRTransitionMenu {
	
	/// <summary>
	/// seconds before the next scene
	/// </summary>
	const float WAIT_TIME = 2.0f;

	//
	//	var
	//
	// time the logo has been seen
	private float mWaitTimer;
	
	
	//
	// logo start
	//
	protected override void Awake()
	{
		base.Awake();
		mWaitTimer = 0;
	}
	
	/// <summary>
	/// logo update
	/// goes on to the project logo
	/// </summary>
	public override void bootUpdate()
	{
		// done once the wait is over
		if(mWaitTimer > WAIT_TIME) return;
		// add the time seen
		mWaitTimer += Time.deltaTime;
		if(mWaitTimer > WAIT_TIME)
		{
			Application.LoadLevel(Scene.PROJECT_LOGO.ToString());
		}
	}
}
