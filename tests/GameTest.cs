// What every test starts from: a fresh engine, the scenes as example/ builds them, and a player's hand.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Each test has its own temporary prefs file, which Dispose deletes, so saved state never
	/// carries over to the next test.
	/// </summary>
	private readonly string mPrefsPath = Path.GetTempFileName();

	protected GameTest()
	{
		// Reset comes before registering, so nothing from an earlier test is left.
		Host.reset();
		Host.prefsPath = mPrefsPath;
		Game.register();
	}

	public void Dispose()
	{
		Host.reset();
		File.Delete(mPrefsPath);
	}

	protected static void run(int iFrames)
	{
		for (int i = 0; i < iFrames; i++) Host.step(Game.FRAME);
	}

	// loads a scene and runs its first frame
	protected static void load(Scene iScene)
	{
		Host.loadScene(iScene.ToString());
		run(1);
	}

	protected static void runUntil(Scene iScene, int iMaxFrames = 300)
	{
		// Steps until the scene name matches or iMaxFrames have passed, then asserts, so a scene
		// that never comes fails instead of hanging.
		for (int i = 0; i < iMaxFrames && Host.getSceneName() != iScene.ToString(); i++) Host.step(Game.FRAME);
		Assert.Equal(iScene.ToString(), Host.getSceneName());
	}

	// a finger down and up on what is at that world position
	protected static void tap(Component iTarget)
	{
		Host.press(Game.toScreen(iTarget.transform.position));
		run(1);
		// One frame runs with the finger down and one after release, so each edge gets a frame of
		// its own.
		Host.release();
		run(1);
	}

	// a quick stroke from the screen's centre, then the frames a view change takes
	protected static void flick(float iDeltaX, float iDeltaY)
	{
		Vector2 lFrom = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Host.press(lFrom);
		run(1);
		Host.move(lFrom + new Vector2(iDeltaX, iDeltaY));
		run(1);
		Host.release();
		// 15 frames let the view change finish.
		run(15);
	}

	// a gimmick of the room, tappable, set up before it wakes
	protected static T gimmick<T>(int iID, Vector3 iPosition, Action<T> iSetup = null) where T : GimmickController_Base
	{
		return Game.add<T>(typeof(T).Name, null, iPosition, delegate(T iGimmick)
		{
			iGimmick.id = iID;
			// Added inside the setup delegate, so they are present before the gimmick wakes.
			iGimmick.gameObject.AddComponent<TapTypeBehaviour>();
			iGimmick.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			if (iSetup != null) iSetup(iGimmick);
		});
	}

	// a button of the menu of that type in the scene
	protected static Transform button<T>(string iName) where T : Component
	{
		return ((T)UnityEngine.Object.FindObjectOfType(typeof(T))).transform.Find(iName);
	}

	protected static Transform slot(int iIndex)
	{
		return button<Menu_ItemSlot>("Slot_" + iIndex);
	}

	// the items whose icons the slots show, in order
	protected static string slots()
	{
		string lShown = "";
		for (int i = 0; i < 5; i++)
		{
			// Only slots 0 to 4 are read; ItemIcon_Battery(Clone) reads as Battery.
			if (slot(i).childCount > 0) lShown += " " + slot(i).GetChild(0).name.Replace("ItemIcon_", "").Replace("(Clone)", "");
		}
		return lShown.Trim();
	}

	protected static string currentView()
	{
		return ViewerManager.GetInstance().getFrontViewer().getCurrentView().getView().getStringID();
	}

	// what the game logs while it acts
	protected static string log(Action iAction)
	{
		TextWriter lOut = Console.Out;
		StringWriter lLog = new StringWriter();
		Console.SetOut(lLog);
		// Output is restored in finally, so a throwing action leaves no later output captured.
		try { iAction(); }
		finally { Console.SetOut(lOut); }
		return lLog.ToString();
	}
}
