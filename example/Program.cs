// The start: does the Unity player's part for Hidden Doors and no more.
// Game says what each scene holds, in the order the managers need, as a scene file would;
// Main loads the first scene, runs frames of 1/30 s and stands in for the touch screen.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds each scene in code. Every object is made through add, so its fields are filled in before
/// its Awake runs, as a scene file would have them.
/// </summary>
public static class Game
{
	/// <summary>
	/// One frame at 30 frames a second, the same as Host.step's default; 600 of them in runUntil
	/// make 20 seconds.
	/// </summary>
	public const float FRAME = 1f / 30;

	// registers how each scene is built
	public static void register()
	{
		// Host.loadScene runs each builder after the objects not kept have been destroyed. The two
		// logo scenes and the ending hold only the common managers and their scene script.
		Host.addScene(Scene.DALRIMEX_LOGO.ToString(), delegate { buildCommon(); add<Scene_DalrimexLogo>("Scene_DalrimexLogo"); });
		Host.addScene(Scene.PROJECT_LOGO.ToString(), delegate { buildCommon(); add<Scene_ProjectLogo>("Scene_ProjectLogo"); });
		Host.addScene(Scene.TITLE.ToString(), buildTitle);
		Host.addScene(Scene.MAIN.ToString(), buildMain);
		Host.addScene(Scene.ENDING.ToString(), delegate { buildCommon(); add<Scene_Ending>("Scene_Ending"); });
	}

	// a new object holding one component, set up before it wakes
	public static T add<T>(string iName, Transform iParent = null, Vector3 iPosition = default(Vector3), Action<T> iSetup = null) where T : Component
	{
		GameObject lObject = new GameObject(iName);
		// The object starts inactive, so AddComponent does not wake the component and iSetup fills
		// it in first; SetActive(true) then wakes it and its children through Host.awakeTree.
		// Under a parent that is still inactive, SetActive(true) wakes nothing, so objects made
		// inside another object's setup wake only after that object has woken.
		lObject.SetActive(false);
		if (iParent != null) lObject.transform.parent = iParent;
		// This is set after the parent because the parent setter keeps the world position; set
		// here, iPosition becomes the offset from the parent.
		lObject.transform.localPosition = iPosition;
		T lComponent = lObject.AddComponent<T>();
		if (iSetup != null) iSetup(lComponent);
		lObject.SetActive(true);
		return lComponent;
	}

	// a tappable button: its script and a box to hit
	public static T button<T>(string iName, Transform iParent, Vector3 iPosition) where T : Component
	{
		// Under a camera that maps one unit to one pixel, the 100 by 100 box is 100 screen pixels
		// square.
		return add<T>(iName, iParent, iPosition, delegate(T iButton) { iButton.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1); });
	}

	// where a world position is on the screen
	public static Vector2 toScreen(Vector3 iPosition)
	{
		Vector3 lCamera = Camera.main.transform.position;
		// This inverts the camera's ScreenPointToRay and drops z. With the camera at (0, 0, -100)
		// and a 640 by 960 screen, btn_start at world (0, -100) gives screen (320, 380).
		return new Vector2(iPosition.x - lCamera.x + Screen.width / 2f, iPosition.y - lCamera.y + Screen.height / 2f);
	}

	// what every scene holds first
	private static void buildCommon()
	{
		Debug.Log("Scene " + Host.getSceneName());
		// The camera comes first so that Camera.main, which toScreen reads, finds it.
		add<Camera>("Main Camera", null, new Vector3(0, 0, -100));
		// Each add wakes its component at once, so an Awake here sees the singletons added above
		// it but not those below.
		add<SaveData>("SaveData");
		add<TransitionManager>("TransitionManager");
		add<SceneManager>("SceneManager");
		add<UI_Manager>("UI_Manager");
		add<AdmobSettings>("AdmobSettings");
		add<GameSettings>("GameSettings");
		add<TouchHandler>("TouchHandler");
		add<SoundManager>("SoundManager");
		add<TimerManager>("TimerManager");
	}

	private static void buildTitle()
	{
		buildCommon();
		add<Scene_Title>("Scene_Title");
		Menu_Title lMenu = add<Menu_Title>("Menu_Title");
		// The buttons are children of the menu, so Main finds btn_start by name with
		// Transform.Find, which searches direct children only.
		button<BRMenuButton>("btn_start", lMenu.transform, new Vector3(0, -100, -10));
		button<BRMenuButton>("btn_reset", lMenu.transform, new Vector3(0, -250, -10));
	}

	private static void buildMain()
	{
		buildCommon();
		add<BRInputManager>("BRInputManager");
		// Items, Gimmicks and Views read their XML in the setup, before their Awake. Items comes
		// before Menu_ItemSlot, whose Awake takes Items.GetInstance() and loads the saved items
		// through it.
		add<Items>("Items", null, Vector3.zero, delegate(Items iItems) { import(iItems, "Items"); });
		add<GimmickManager>("GimmickManager");
		add<Gimmicks>("Gimmicks", null, Vector3.zero, delegate(Gimmicks iGimmicks) { import(iGimmicks, "Gimmicks"); });
		add<Views>("Views", null, Vector3.zero, delegate(Views iViews) { import(iViews, "Views"); });
		add<BrightnessManager>("BrightnessManager");
		add<UIWindowManager>("UIWindowManager");
		// The viewers are made inside the setup while ViewerManager is still inactive. Its fields
		// are therefore set before it wakes, and the viewers wake after it, as its children.
		add<ViewerManager>("ViewerManager", null, Vector3.zero, delegate(ViewerManager iManager)
		{
			iManager.mainViewer = add<MainViewer>("MainViewer", iManager.transform, Vector3.zero, delegate(MainViewer iViewer)
			{
				iViewer.viewRoot = new GameObject("ViewRoot").transform;
				iViewer.viewRoot.parent = iViewer.transform;
				iViewer.viewRoot.localPosition = new Vector3(0, 0, 100);
			});
			iManager.subViewer = add<SubViewer>("SubViewer", iManager.transform, Vector3.zero, delegate(SubViewer iViewer)
			{
				iViewer.viewRoot = new GameObject("ViewRoot").transform;
				iViewer.viewRoot.parent = iViewer.transform;
				// The sub view at z 50 sits nearer the camera than the blind at 60, and both sit
				// nearer than the main view at 100.
				iViewer.viewRoot.localPosition = new Vector3(0, 0, 50);
				// The blind is a 640 by 960 box, a full screen under the one-unit-a-pixel camera,
				// and it starts inactive.
				iViewer.blind = add<BoxCollider>("Blind", iViewer.transform, new Vector3(0, 0, 60), delegate(BoxCollider iBox) { iBox.size = new Vector3(640, 960, 1); }).gameObject;
				iViewer.blind.SetActive(false);
			});
			iManager.guide_SwipeDown = new GameObject("guide_SwipeDown");
			iManager.guide_SwipeDown.transform.parent = iManager.transform;
		});
		add<Menu_ItemSlot>("Menu_ItemSlot", null, Vector3.zero, delegate(Menu_ItemSlot iSlot)
		{
			// Five slots sit at x = -240, -120, 0, 120 and 240, y -420. They are made in the setup
			// so that Menu_ItemSlot's Awake finds them with GetComponentsInChildren, in this
			// order.
			for (int i = 0; i < 5; i++) button<BRMenuButton>("Slot_" + i, iSlot.transform, new Vector3(-240 + 120 * i, -420, -10));
		});
		Menu_Main lMenu = add<Menu_Main>("Menu_Main");
		button<BRMenuButton>("Btn_Home", lMenu.transform, new Vector3(-270, 430, -10));
		add<Scene_Main>("Scene_Main");
	}

	// the data the editor fills in, imported before the singleton wakes
	private static void import<T>(XMLSingleton<T> iSingleton, string iName) where T : XMLSingleton<T>
	{
		// This reads XML/<name>.xml beside the executable; File.ReadAllText throws when the file
		// is not there, and that stops the scene build.
		iSingleton.XML = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "XML", iName + ".xml")));
		iSingleton.Import();
	}
}

public static class Program
{
	public static void Main()
	{
		// This is set before anything reads PlayerPrefs, so saved data goes to this file.
		Host.prefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		// loadScene looks the builder up by name, so register must come first; an unregistered
		// name throws from the dictionary.
		Game.register();
		Host.loadScene(Scene.DALRIMEX_LOGO.ToString());
		// Frames run through the logo scenes until the title is loaded.
		runUntil(Scene.TITLE);

		// the player taps Start on the title
		tap(((Menu_Title)UnityEngine.Object.FindObjectOfType(typeof(Menu_Title))).transform.Find("btn_start"));
		runUntil(Scene.MAIN);
		// Ten more frames let Start methods run, MainViewer.Start among them, which opens the
		// first view.
		for (int i = 0; i < 10; i++) Host.step(Game.FRAME);
		MainViewer lViewer = ViewerManager.GetInstance().getMainViewer();
		Debug.Log("View " + lViewer.getCurrentView().getView().getName());

		// a flick to the left
		Host.press(new Vector2(500, 480));
		Host.step(Game.FRAME);
		Host.move(new Vector2(100, 480));
		Host.step(Game.FRAME);
		Host.release();
		// Fifteen frames, half a second, pass before the view is logged again.
		for (int i = 0; i < 15; i++) Host.step(Game.FRAME);
		Debug.Log("View " + lViewer.getCurrentView().getView().getName());

		// This calls OnApplicationQuit on every live component.
		Host.quit();
	}

	private static void runUntil(Scene iScene)
	{
		// The loop stops at the named scene or after 600 frames (20 seconds), and it gives no
		// error on timeout.
		for (int i = 0; i < 600 && Host.getSceneName() != iScene.ToString(); i++) Host.step(Game.FRAME);
	}

	private static void tap(Transform iButton)
	{
		// Press and release go in separate frames. Host.step drops the release when a press is
		// pending in the same frame, so one frame carries the down and the next the up.
		Host.press(Game.toScreen(iButton.position));
		Host.step(Game.FRAME);
		Host.release();
		Host.step(Game.FRAME);
	}
}
