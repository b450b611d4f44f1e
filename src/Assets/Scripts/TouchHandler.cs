/*
 * Turns left-mouse-button input into tap events on objects that carry a TapBehaviour. Each frame
 * takes one of three branches. On press it raycasts from the camera, calls TapDown and remembers
 * the hit. While the button is held it calls TapPress on whatever is under the pointer. On release
 * it ends the remembered touch, then calls Tapped or TapUp on the object now under the pointer.
 * The singleton persists across scene loads.
 */
using UnityEngine;

/// <summary>
/// TouchHandler
/// 画面のタッチを補助します
/// </summary>
public class TouchHandler : SingletonMonoBehaviour<TouchHandler> 
{
	Transform	mTauchStart;				// タッチ開始オブジェ
	TapBehaviour mTouched;					// タッチ検知されたオブジェ

	public Camera TargetCamera;				// 動作対象のカメラ
	public float distance = 1024f;			// 検索距離

	// 現在タッチ開始されているオブジェクトを返します
	public Transform GetTouchStartObject ()
	{
		return mTauchStart;
	}

	// 初期化
	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
		mTauchStart = null;
		mTouched = null;
	}

	// Update
	void Update () 
	{
		// タッチ開始
		if(Input.GetMouseButtonDown(0))
		{
			// TargetCamera falls back to Camera.main only here, on press; the held and release
			// branches use it as already set.
			if(!TargetCamera)
			{
				TargetCamera = Camera.main;
			}
			Ray objRay	= TargetCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo = new RaycastHit();
			mTauchStart = null;
			mTouched = null;
			// タッチ対象の取得
			if(Physics.Raycast(objRay, out hitInfo, distance))
			{
				GameObject go = hitInfo.collider.gameObject;			// カラダ
				TapBehaviour touch = go.GetComponent(typeof(TapBehaviour)) as TapBehaviour;		// 振る舞い
				if(touch != null)
				{
					touch.TapDown(ref hitInfo);
					mTouched = touch;
				}
				// Any hit collider is recorded as the start, even one without a TapBehaviour.
				mTauchStart = hitInfo.transform;
			}
		}
		// タッチ終了
		else if(Input.GetMouseButtonUp(0))
		{
			// タッチ終了時ヤツがいたらタッチ終了
			if(mTouched)
			{
				mTouched.OnTappedExit ();
				mTouched = null;
			}
			
			// タッチ対象の取得
			Ray objRay	= TargetCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo = new RaycastHit();
			if(Physics.Raycast(objRay, out hitInfo, distance))
			{
				GameObject go = hitInfo.collider.gameObject;			// カラダ
				TapBehaviour touch = go.GetComponent(typeof(TapBehaviour)) as TapBehaviour;		// 振る舞い
				if(touch != null)
				{
					// タッチ開始時と同じオブジェクトならタップ
					if(mTauchStart == go.transform)
					{
						touch.Tapped(ref hitInfo);
					}
					// そうでない場合はタップアップ
					else
					{
						touch.TapUp(ref hitInfo);
					}
				}
			}
			
			mTauchStart = null;
		}
		// ドラッグ中
		else if(Input.GetMouseButton(0))
		{
			// タッチ対象の取得
			Ray objRay	= TargetCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo = new RaycastHit();
			if(Physics.Raycast(objRay, out hitInfo, distance))
			{
				GameObject go = hitInfo.collider.gameObject;			// カラダ
				TapBehaviour touch = go.GetComponent(typeof(TapBehaviour)) as TapBehaviour;		// 振る舞い
				if(touch != null)
				{
					touch.TapPress(ref hitInfo);
				}
			}
		}
	}
}
