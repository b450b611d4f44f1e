using UnityEngine;

/// <summary>
/// Window showing an item with its text
/// </summary>
[RequireComponent(typeof(Menu_ItemWindow))]
public class ItemTextWindow : UIWindow
{
	public TextBox textBox;
	
	private Item mItem;				// the item shown
	private UI_ItemIcon mItemIcon;	// its picture under the window
	
	public Item getItemWindowItem()
	{
		return mItem;
	}
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, Item iItem)
	{
		open(iResumeObject, iReactionType, iPosition, iItem, string.Empty, 0.0f);
	}
	
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iPosition, Item iItem, string iText, float iTime)
	{
		mItem = iItem;
		
		// put the item's picture in place of the one before
		if (mItemIcon) Destroy(mItemIcon.gameObject);
		mItemIcon = Instantiate(iItem.GetWindowUIResource<UI_ItemIcon>()) as UI_ItemIcon;
		mItemIcon.SetItem(iItem);
		mItemIcon.transform.parent = transform;
		mItemIcon.transform.localPosition = Vector3.zero;
		
		// the item's comment where no text is given
		textBox.draw(iText == string.Empty ? iItem.getComment() : iText);
		
		// from iPosition to the screen's centre
		base.open(iResumeObject, iReactionType, iPosition, Vector3.zero, iTime);
	}
}
