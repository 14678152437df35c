/*
 * Base class for two-state gimmicks that show either openObject or closeObject. open and close set
 * the state, toggle those objects and can play the matching sound. Subclasses decide when to call
 * them.
 */
using UnityEngine;

public class Gimmick_OpenClose : GimmickController
{
    public GameObject openObject;
    public GameObject closeObject;

    public SEList openSE;
    public SEList closeSE;

    private State mState;

    protected enum State
    {
        OPEN,
        CLOSE,
    }

    //property

    protected State getState()
    {
        return mState;
    }

    public bool isOpen()
    {
        return (this.getState() == State.OPEN);
    }

    protected override void Awake()
    {
        base.Awake();

        // Every instance starts closed. Subclasses that restore a saved state do so after
        // base.Awake.
        mState = State.CLOSE;
        this.close();
    }

    protected void playOpenSE()
    {
        playSE(openSE);
    }

    protected void playCloseSE()
    {
        playSE(closeSE);
    }

    /// <summary>
    /// The parameterless overloads play no sound. The inspector context menu also exposes them.
    /// </summary>
    [ContextMenu("OPEN")]
    protected void open()
    {
        open(false);
    }

    protected void open(bool iPlaySE)
    {
        if (iPlaySE)
        {
            this.playOpenSE();
        }

        mState = State.OPEN;

        // Either object may be left unset, and the state still changes.
        if(openObject != null)
        {
            openObject.SetActive(true);
        }
        if(closeObject != null)
        {
            closeObject.SetActive(false);
        }
    }

    [ContextMenu("CLOSE")]
    protected void close()
    {
        close(false);
    }

    protected void close(bool iPlaySE)
    {
        if (iPlaySE)
        {
            this.playCloseSE();
        }

        mState = State.CLOSE;

        if (openObject != null)
        {
            openObject.SetActive(false);
        }
        if (closeObject != null)
        {
            closeObject.SetActive(true);
        }
    }
}
