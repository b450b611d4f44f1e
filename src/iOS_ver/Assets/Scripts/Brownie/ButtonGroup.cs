/*
 * Records the tap component that most recently reported any event; subclasses override the virtual
 * handlers and can read the sender back through GetColler.
 */
using UnityEngine;

public class ButtonGroup : MonoBehaviour
{
    /// <summary>
    /// Holds only the latest sender: every handler overwrites it, and it stays null until the first
    /// event arrives.
    /// </summary>
    private TapBehaviour mColler;

    public TapBehaviour GetColler()
    {
        return mColler;
    }

    public virtual void OnButtonActionHandler(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    public virtual void OnTappedExit(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    public virtual void TapDown(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    public virtual void Tapped(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    public virtual void TapPress(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    public virtual void TapUp(TapBehaviour iTapBehaviour)
    {
        mColler = iTapBehaviour;
    }

    protected virtual void Awake()
    {

    }
}
