/*
 * Button that forwards one kind of tap event to the nearest BRMenu on itself or an ancestor. The
 * reactionType picks which of the four tap callbacks reaches the menu; the others only run the
 * base behaviour. The menu is looked up in Awake, cached, and searched for again on demand while
 * it is still missing.
 */
using UnityEngine;

public class BRMenuButton : TapBehaviour
{
    public enum ReactionType
    {
        TAP,
        DOWN,
        UP,
        PRESS,
    };

    /// <summary>
    /// Selects the one callback that forwards to the menu: TAP maps to Tapped, PRESS to TapPress,
    /// DOWN to TapDown and UP to TapUp.
    /// </summary>
    public ReactionType reactionType;
    
    BRMenu mMenu;

    public override void TapDown(ref RaycastHit hit)
    {
        base.TapDown(ref hit);
        if(reactionType == ReactionType.DOWN)
        {

            // Retry the lookup, since no menu may have been found at Awake; if it still fails, the
            // event is dropped with a log message.
            if(mMenu == null)
            {
                SetMenu();
            }

            if(mMenu == null)
            {
                Debug.Log("nothing parent menu");
                return;
            }
            mMenu.OnButtonActionHandler(this);
            Debug.Log("TapDown");
        }
    }

    public override void TapUp(ref RaycastHit hit)
    {
        base.TapUp(ref hit);
        if(reactionType == ReactionType.UP)
        {
            if(mMenu == null)
            {
                SetMenu();
            }

            if(mMenu == null)
            {
                Debug.Log("nothing parent menu");
                return;
            }

            mMenu.OnButtonActionHandler(this);
        }
    }

    public override void Tapped(ref RaycastHit hit)
    {
        base.Tapped(ref hit);
        if( reactionType == ReactionType.TAP )
        {
            if(mMenu == null)
            {
                SetMenu();
            }

            if(mMenu == null)
            {
                Debug.Log("nothing parent menu");
                return;
            }

            mMenu.OnButtonActionHandler(this);
        }
    }

    public override void TapPress(ref RaycastHit hit)
    {
        base.TapPress(ref hit);

        if(reactionType == ReactionType.PRESS)
        {
            if(mMenu == null)
            {
                SetMenu();
            }

            if(mMenu == null)
            {
                Debug.Log("nothing parent menu");
                return;
            }
            
            mMenu.OnButtonActionHandler(this);
        }
    }

    public void SetMenu()
    {
        // Walks from this transform up to the root, and the first BRMenu found wins; if none is
        // found, mMenu ends null from the last GetComponent.
        for(Transform parent = transform; parent != null; parent = parent.parent)
        {
             mMenu = parent.GetComponent<BRMenu>();
             if(mMenu != null)
             {
                break;
             }
        }
    }

    /// <summary>
    /// Sets the menu directly; if null is passed, the next matching tap searches the hierarchy
    /// again.
    /// </summary>
    public void SetMenu(BRMenu iMenu)
    {
        mMenu = iMenu;
    }

    protected override void Awake()
    {
        base.Awake();
        mMenu = null;
        SetMenu();
    }
}
