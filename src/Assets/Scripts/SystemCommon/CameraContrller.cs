/*
 * A component with an empty Awake, so attaching it changes nothing.
 */
using UnityEngine;

public class CameraContrller : MonoBehaviour {
	void Awake()
	{
	}
}
