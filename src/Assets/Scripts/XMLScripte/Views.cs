/*
 * Holds the View records loaded as an XML singleton, indexes them by numeric ID, and stores each
 * view's previous-view ID through SaveData. Initialize builds the index, registers with SaveData
 * under VIEWS and then loads that key; OnDestroy removes the registration.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;


public class Views : XMLSingleton<Views>, ISaveLoad
{
	private const string SAVE_KEY = "VIEWS";
	private const string PREFIX_FORMAT = "{0:000}";
	private const string KEY_PREV_VIEW_ID = "PrevViewID";
	private const string RESOURCE_PATH_FORMAT = "Views/View_";
	
	[Serializable]
	private class ViewDictionary : IIdentifiableDictionary<int, View>{
		public ViewDictionary( View[] iList, int iInvalid ) : base( iList, iInvalid ){}
	}
	
	public View[] List;
    private ViewDictionary mViewDictionary;
	
    void ISaveLoad.save( SaveData iSaveData ){
		foreach( View lView in GetViews() ){
			// PREFIX_FORMAT pads the ID to three digits, so view 7 gets the prefix VIEWS_007.
			string prefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, lView.getID() );
			
			iSaveData.set( prefix, KEY_PREV_VIEW_ID, lView.getPrevViewID() );
		}
	}
	
    void ISaveLoad.load( SaveData iSaveData ){
		foreach( View lView in GetViews() ){
			string prefix = string.Format( SAVE_KEY + "_" + PREFIX_FORMAT, lView.getID() );
			
			lView.setPrevViewID( iSaveData.get( prefix, KEY_PREV_VIEW_ID, 0 ) );
		}
    }

    public View[] GetViews() {
        return this.List;
    }
    /// <summary>
    /// Returns null for any ID that is not in the index.
    /// </summary>
    public View GetView( int iID ){
		if( mViewDictionary.ContainsKey( iID ) ){
			return mViewDictionary[iID];
		} else{
            return null;
        }
    }
    public View GetView( string iStringID ) {
        // Linear scan that returns the first view whose StringID matches, or null.
        foreach (View lView in List) {
            if (iStringID.Equals(lView.StringID)) {
                return lView;
            }
        }
        return null;
    }

	// resource of a view
	public static T_TYPE GetResource<T_TYPE>( string iStringID ) where T_TYPE : UnityEngine.Object{
		// Loads from Views/View_ followed by the string ID; Resources.Load returns null when
		// nothing is found there.
		return Resources.Load<T_TYPE>( RESOURCE_PATH_FORMAT + iStringID );
	}

	protected override void Initialize(){
		mViewDictionary = new ViewDictionary( List, 0 );
		
		SingletonMonoBehaviour<SaveData>.GetInstance().addRegister( SAVE_KEY, this );
		SingletonMonoBehaviour<SaveData>.GetInstance().load( SAVE_KEY );
	}
	
		
	private void OnDestroy(){
		SaveData lSaveData = SingletonMonoBehaviour<SaveData>.GetInstance();
		
		// Skips unregistering when no SaveData instance is available.
		if( !lSaveData ){
			return;
		}
		
		lSaveData.removeRegister( SAVE_KEY );
	}
}

/*
 * ビュー場面群の列挙型
 */
public enum ViewerState
{
	OPEN,				//開いている状態
	CLOSE,				//一部の場景が違う状態
	TRANSITION,			//遷移中
	OPENING,
	CLOSING,
};

/*
 * ビュー場面群の列挙型
 */
public enum ViewerManagerState
{
	/// <summary>
	/// These names match the suffixes of ViewerManagerState_INPUT and
	/// ViewerManagerState_TRANSITION.
	/// </summary>
	STOP,				//動かない状態
	INPUT,				//入力待ち
	TRANSITION,			//遷移中
};
