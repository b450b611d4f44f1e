/*
 * Base menu whose virtual handlers receive button and button-group actions; by default they do
 * nothing.
 */
using UnityEngine;

public class BRMenu : MonoBehaviour {
    public virtual void OnButtonActionHandler(BRMenuButton iButton)
    {

    }

    public virtual void OnButtonActionHandler(ButtonGroup iButtonGroup)
    {

    }
}
