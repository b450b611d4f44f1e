using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EndingTests : GameTest
{
	private static Menu_Ending endMenu()
	{
		return (Menu_Ending)Object.FindObjectOfType(typeof(Menu_Ending));
	}

	// runs the ending until its menu shows, noting each state it goes through
	private static List<EndingState> runToMenu()
	{
		List<EndingState> lStates = new List<EndingState>();
		load(Scene.ENDING);
		// At most 300 frames; the loop stops as soon as the menu exists.
		for (int i = 0; i < 300 && !endMenu(); i++)
		{
			foreach (EndingState lState in System.Enum.GetValues(typeof(EndingState)))
			{
				// A state is noted only when it differs from the last one noted, so a state held
				// for many frames appears once.
				if (Scene_Ending.GetInstance().isState(lState) && (lStates.Count == 0 || lStates[lStates.Count - 1] != lState)) lStates.Add(lState);
			}
			run(1);
		}
		Assert.True(endMenu());
		return lStates;
	}

	[Fact]
	public void endingReachesMenuWhoseHomeGoesToTitle()
	{
		runToMenu();
		// the home button its prefab holds
		tap(Game.button<BRMenuButton>("Btn_Home", endMenu().transform, new Vector3(0, -200, -10)));
		runUntil(Scene.TITLE);
	}

	// the states in order, the door put away, one menu under UI_Manager however long it waits
	[Fact]
	public void endingGoesThroughItsStatesAndMakesOneMenu()
	{
		List<EndingState> lStates = runToMenu();
		Assert.Equal(new[] { EndingState.BEGAN, EndingState.WHITE_FADE_OUT, EndingState.DOOR_OPEN, EndingState.MAIN }, lStates);
		Assert.False(Scene_Ending.GetInstance().getOpenDoor().gameObject.activeSelf);
		// Another 30 frames in MAIN check that waiting makes no second menu.
		run(30);
		Transform lUI = UI_Manager.GetInstance().transform;
		int lMenus = 0;
		for (int i = 0; i < lUI.childCount; i++) if (lUI.GetChild(i).GetComponent<Menu_Ending>()) lMenus++;
		Assert.Equal(1, lMenus);
		Assert.True(Scene_Ending.GetInstance().isState(EndingState.MAIN));
	}

	// a state looked up by its ID leaves the current state as it was
	[Fact]
	public void stateLookupKeepsCurrentState()
	{
		// Built with a null owner; both states are plain BR_FSMState objects.
		BR_FSM<EndingState, Scene_Ending> lFSM = new BR_FSM<EndingState, Scene_Ending>().Init(null);
		lFSM.AddState(EndingState.BEGAN, new BR_FSMState<EndingState, Scene_Ending>());
		lFSM.AddState(EndingState.MAIN, new BR_FSMState<EndingState, Scene_Ending>());
		lFSM.ChangeState(EndingState.BEGAN);
		Assert.Equal(EndingState.MAIN, lFSM.GetState(EndingState.MAIN).GetID());
		Assert.Equal(EndingState.BEGAN, lFSM.GetID());
	}
}
