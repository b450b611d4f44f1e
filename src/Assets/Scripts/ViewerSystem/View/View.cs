/*
 * Serializable description of one view. It holds the view's IDs, its name, the neighbouring views
 * referenced by string ID and a flick flag. It also keeps a one-shot record of the view shown
 * before it. Neighbour lookups go through the Views singleton and return 0 when the string ID
 * matches no view.
 */
using UnityEngine;

[System.Serializable]
public class View : IIdentifiable<int>
{
	public int ID;
	public string StringID;
	public string Name;
        public string RightViewStringID;
        public string LeftViewStringID;
        public bool FlickPrev;

	public int getID()
	{
		return ID;
	}
	
	public string getStringID()
	{
		return StringID;
	}
	
	public string getName()
	{
		return Name;
	}

        public bool isFlickPrev()
        {
                return FlickPrev;
        }
	
	public int getRightViewID()
	{
                View rightView = SingletonMonoBehaviour<Views>.GetInstance().GetView(RightViewStringID);
                if (rightView != null)
		{
                        return rightView.getID();
		}
		return 0;
	}

        public int getLeftViewID()
	{
                View leftView = SingletonMonoBehaviour<Views>.GetInstance().GetView(LeftViewStringID);
                if(leftView != null)
		{
                        return leftView.getID();
		}
		return 0;
	}

        // このViewを表示する前にどのViewにいるかを取得する
        public int getPrevViewID()
	{
                return mPrevViewID;
	}
        // このViewを表示する前にどのViewにいるかを取得する
        // setPrevViewIDの直後に呼ばれた場合はリセットするか否かを指定する 
        public int getPrevViewID(bool iReset)
        {
                int returnValue = getPrevViewID();
                // Resetting the field to 0 lets the next setPrevViewID store a new value, because
                // that setter only writes while the field is 0.
                if (iReset) mPrevViewID = 0;
                return returnValue;
        }
        // このViewを表示する前にどのViewにいるかを格納する
        public void setPrevViewID(int iID)
	{
                // このViewがすでに更新されていたら値は消しとく
                if(mPrevViewID == 0) mPrevViewID = iID;
	}

        public T_TYPE GetResource<T_TYPE>() where T_TYPE : Object
	{
		return Views.GetResource<T_TYPE>(StringID);
	}

        /// <summary>
        /// A value of 0 means no previous view is recorded. After a reset, the first setPrevViewID
        /// call is stored and later calls are ignored.
        /// </summary>
        private int mPrevViewID = 0;
}
