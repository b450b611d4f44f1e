using UnityEngine;

/// <summary>
/// Menu_Debug: the debug menu
/// </summary>
public class Menu_Debug : BRMenu
{
}
