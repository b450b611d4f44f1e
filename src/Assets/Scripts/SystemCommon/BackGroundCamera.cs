/*
 * A singleton camera component whose Initialize keeps its object alive across scene loads.
 */
using UnityEngine;

/// <summary>
/// BackGroundCamera.cs
/// バックグラウンド用カメラ
/// </summary>
public class BackGroundCamera : SingletonMonoBehaviour<BackGroundCamera>
{
	
	protected override void Initialize()
	{
		DontDestroyOnLoad(gameObject);
	}
}
