using UnityEngine;

/// <summary>
/// Menu_Ending: the end menu (Btn_Home goes back to the title)
/// </summary>
public class Menu_Ending : Menu_Main {
}
