/*
 * Checks that the two logo scenes run on by themselves to the title, each within 120 frames.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void logoScenesRunOnToTitle()
	{
		load(Scene.DALRIMEX_LOGO);
		runUntil(Scene.PROJECT_LOGO, 120);
		runUntil(Scene.TITLE, 120);
		Assert.NotNull(Object.FindObjectOfType(typeof(Menu_Title)));
	}
}
