/*
 * Keeps the UI camera's GameObject alive across scene loads once its singleton initializes.
 */
using UnityEngine;

// UIレイヤー専用のカメラ設定
public class UI_CameraController : SingletonMonoBehaviour<UI_CameraController>
{
	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
	}
}
