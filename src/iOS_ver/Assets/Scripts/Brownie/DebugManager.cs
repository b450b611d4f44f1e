/*
 * Singleton that draws an on-screen DEBUG button; the first press creates the debug menu and later
 * presses toggle it on and off.
 */
using UnityEngine;

public class DebugManager : SingletonMonoBehaviour<DebugManager>
{
    private Menu_Debug mMenuDebug;

    protected override void Initialize()
    {
	
	}

    void OnGUI()
    {
        int sPx = Screen.height;
        // The button is 80 by 40 at the left edge, with its top at half the screen height; on an
        // 1136-pixel-tall screen y is 568.
        Rect sPos = new Rect(0, sPx * 0.5f, 80, 40);
        if(GUI.Button(sPos, "DEBUG"))
        {
            if(mMenuDebug == null)
            {
                Menu_Debug sMenu = Resources.Load<Menu_Debug>("UIs/Menu_Debug");
                mMenuDebug = Instantiate(sMenu) as Menu_Debug;
                mMenuDebug.transform.position = Vector3.back * 500.0f;
                sMenu = null;
                Resources.UnloadAsset(sMenu);
            }
            else
            {
                mMenuDebug.gameObject.SetActive(!mMenuDebug.gameObject.activeSelf);
            }
        }
    }
}
