/*
 * Declares an empty singleton component class with no members of its own.
 */
using UnityEngine;

public class FlickManager : SingletonMonoBehaviour<FlickManager>
{
}
