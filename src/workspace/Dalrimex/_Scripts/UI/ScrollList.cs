/*
 * Pages a row of screen-wide panels horizontally. Awake lays the pages out one screen width apart.
 * Previous, Next and Scroll move listRoot with iTween over 0.5 seconds. Pages count from 1, and
 * mCurrentPage changes at once. mScrolling blocks Previous and Next until iTween calls scrollEnd.
 * The arrows are hidden, and their colliders disabled, on the first and last page.
 */
using UnityEngine;
using System.Collections;

public class ScrollList : MonoBehaviour {
	public Transform[] scrollList;
	public GameObject listRoot;
	
	public SpriteRenderer arrow_Prev;
	public SpriteRenderer arrow_Next;
	
	private float mScreenWidth;
	private int mCurrentPage;
	private bool mScrolling;
	
	public int GetCurrentPage()
	{
		return mCurrentPage;
	}
	
	public int GetMaxPage()
	{
		return scrollList.Length;
	}
	
	public bool IsLastPage()
	{
		// True on the last page or past it.
		return (mCurrentPage >= scrollList.Length);
	}
	
	public void Previous()
	{
		if (mCurrentPage == 1) return;	//1ぺー時移動しない
		if (mScrolling) return;			//スクロール中は移動しない
		
		Hashtable lArg = new Hashtable();
		// Moving listRoot right by one width brings the previous page into view.
		lArg.Add("x", mScreenWidth);
		lArg.Add("time", 0.5f);
		lArg.Add("oncomplete", "scrollEnd");
		lArg.Add("oncompletetarget", gameObject);
		
		iTween.MoveBy(listRoot, lArg);
		
		mCurrentPage--;
		mScrolling = true;
		arrowStatusUpdate();
	}
	
	public void Next()
	{
		if (mCurrentPage >= scrollList.Length) return; //最後のページなら移動しない
		if (mScrolling) return;						   //スクロール中は移動しない
		
		Hashtable lArg = new Hashtable();
		lArg.Add("x", -mScreenWidth);
		lArg.Add("time", 0.5f);
		lArg.Add("oncomplete", "scrollEnd");
		lArg.Add("oncompletetarget", gameObject);
		
		iTween.MoveBy(listRoot, lArg);
		
		mCurrentPage++;
		mScrolling = true;
		arrowStatusUpdate();
	}
	
	public void Scroll(int iPage)
	{
		iPage = Mathf.Clamp(iPage, 1, GetMaxPage());
		Hashtable lArg = new Hashtable();
		// The target x is absolute. With a width of 1080, Scroll(3) moves to -2160, and Scroll(0)
		// clamps to page 1 at x 0.
		lArg.Add("x", -mScreenWidth * (iPage-1));
		lArg.Add("time", 0.5f);
		lArg.Add("oncomplete", "scrollEnd");
		lArg.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(listRoot, lArg);
		
		mCurrentPage = iPage;
		mScrolling = true;
		arrowStatusUpdate();
	}
	
	private void scrollEnd()
	{
		mScrolling = false;
	}
	
	private void arrowStatusUpdate()
	{
		if (mCurrentPage <= 1) {
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Prev.collider.enabled = false;
		} else {
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Prev.collider.enabled = true;
		}
		
		if (mCurrentPage >= scrollList.Length) {
			arrow_Next.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Next.collider.enabled = false;
		} else {
			arrow_Next.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Next.collider.enabled = true;
		}
	}
	
#region Unityのコールバック
	private void Awake()
	{
		transform.position = Vector3.zero;
		mScrolling = false;
		mCurrentPage = 1;
		
		mScreenWidth = Screen.width;
		for (int i = 0; i < scrollList.Length; i++) {
			// Page i sits at x = width times i, so three pages at width 1080 sit at 0, 1080 and
			// 2160.
			scrollList[i].position = new Vector3(mScreenWidth * i, 0, 0);
		}
		
		arrowStatusUpdate();
	}
#endregion
}
