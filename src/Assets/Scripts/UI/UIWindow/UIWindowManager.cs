/*
 * Creates one text window and one item window from Resources prefabs on first use and sends open
 * and close requests to them. After the first open, each request reuses the existing instance.
 * isOpen counts a window as open while it is OPEN or OPENING. An empty text or a null item makes
 * an open request do nothing.
 */
using UnityEngine;

public class UIWindowManager : SingletonMonoBehaviour<UIWindowManager>
{
	private ItemTextWindow mItemTextWindow = null;
	private TextWindow mTextWindow = null;
	
	/********************/
	/* public functions */
	/********************/
	public Item getItemWindowItem()
	{
		// Returns null until the item window has been created.
		if(! mItemTextWindow){ return null; }
		return mItemTextWindow.getItemWindowItem();
	}
	public bool isOpen()
	{
		if(isOpen_TextWindow()){ return true; }
		if(isOpen_ItemTextWindow()){ return true; }
		return false;
	}
	
	public void openTextWindow(GameObject iResumeObject, string iText)
	{
		if(iText == string.Empty){ return; }
		loadTextWindow();
		// The text window opens at the origin with no buttons.
		mTextWindow.open(iResumeObject, ResponseType.NONE, Vector3.zero, iText);
	}
	
	public void openItemWindow(GameObject iResumeObject, Vector3 iMoveFrom, Item iItem)
	{
		if(iItem == null){ return; }
		loadItemTextWindow();

                mItemTextWindow.open(iResumeObject, ResponseType.NONE, iMoveFrom, iItem);
	}
	public void openItemWindow(GameObject iResumeObject, Vector3 iMoveFrom, Item iItem, float iTime)
	{            
		if(iItem == null){ return; }
		loadItemTextWindow();

                // Unlike the untimed overload, this one passes an explicit empty text and a
                // duration.
                mItemTextWindow.open(iResumeObject, ResponseType.NONE, iMoveFrom, iItem, string.Empty, iTime);
	}

	public void close()
	{
		if(mItemTextWindow){ mItemTextWindow.close(); }
		if(mTextWindow){ mTextWindow.close(); }
	}

	/*********************/
	/* private functions */
	/*********************/
	private void loadItemTextWindow()
	{
		// An existing instance is reused, so repeated opens never create a second window.
		if(mItemTextWindow){ return; }
		
		ItemTextWindow prefab = Resources.Load<ItemTextWindow>("UIs/ItemTextWindow");
		mItemTextWindow = Instantiate(prefab) as ItemTextWindow;
		prefab = null;
		Resources.UnloadAsset(prefab);
	}
	
	private void loadTextWindow()
	{
		if(mTextWindow){ return; }

		TextWindow prefab = Resources.Load<TextWindow>("UIs/TextWindow");
		mTextWindow = Instantiate(prefab) as TextWindow;
		mTextWindow.transform.position = Vector3.zero;
		prefab = null;
		Resources.UnloadAsset(prefab);
	}
	
	private bool isOpen_TextWindow()
	{
		if(! mTextWindow){ return false; }
		if(mTextWindow.isState(UIWindowState.OPEN)){ return true; }
		if(mTextWindow.isState(UIWindowState.OPENING)){ return true; }
		return false;
	}
	private bool isOpen_ItemTextWindow()
	{
		if(! mItemTextWindow){ return false; }
		if(mItemTextWindow.isState(UIWindowState.OPEN)){ return true; }
		if(mItemTextWindow.isState(UIWindowState.OPENING)){ return true; }
		return false;
	}
}
