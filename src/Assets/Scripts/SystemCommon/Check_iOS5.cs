/*
 * A component with an empty Awake, so attaching it changes nothing.
 */
using UnityEngine;

public class Check_iOS5 : MonoBehaviour {
	void Awake()
	{
	}
}
