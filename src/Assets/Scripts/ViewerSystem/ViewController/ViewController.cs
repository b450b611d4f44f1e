/*
 * Attaches a View to a scene object and forwards ID and previous-view queries to it, so setView
 * must run before those queries. changeAlpha fades all child sprites. It rebuilds the renderer
 * list on each call and writes the new alpha into each renderer's color.
 */
using UnityEngine;

using System.Collections.Generic;

public class ViewController : MonoBehaviour
{
	[System.Serializable]
	private class SpriteRendererList : List<SpriteRenderer>
	{
	}
	
	private View mView = null;
        private SpriteRendererList mRendererChildren = null;

	void Awake()
	{
		mRendererChildren = new SpriteRendererList();
	}
	
        public int getID()
	{
		return mView.getID();
	}
        public int getLeftViewID()
	{
                return mView.getRightViewID();
	}
        public int getRightViewID()
	{
                return mView.getLeftViewID();
	}

        public bool isFlickPrev()
        {
                return mView.FlickPrev;
        }

        public void setPrevViewID(int iID)
	{
                mView.setPrevViewID(iID);
	}
        // このViewを表示する前にどのViewにいるかを取得する
        public int getPrevViewID()
        {
                // Reads the value without clearing it, so a later setPrevViewID on this view is
                // still ignored.
                return mView.getPrevViewID(false);
        }
        // このViewを表示する前にどのViewにいるかを取得する
        // setPrevViewIDの直後に呼ばれた場合はリセットするか否かを指定する 
        public int getPrevViewID(bool iReset)
	{
                return mView.getPrevViewID(iReset);
	}

        public void setView(View iView)
	{
		mView = iView;
	}
	
        public View getView()
	{
		return mView;
	}

	public void changeAlpha(float iAlpha)
	{
		resetSpriteList();

                foreach (SpriteRenderer r in mRendererChildren)
		{
                        // Color is a struct, so it is copied, changed and written back.
                        Color c = r.color;
			c.a = iAlpha;
                        r.color = c;
		}
	}
	
	public void resetSpriteList()
	{
		mRendererChildren.Clear();
		
                SpriteRenderer[] rs = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
                foreach (SpriteRenderer r in rs)
		{
                        // Renderers on layer 9 are left out and keep their alpha.
                        if (r.gameObject.layer != 9)
			{
                                mRendererChildren.Add(r);
			}
		}
	}
}
