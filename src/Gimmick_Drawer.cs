/*
 * Two-state drawer that swaps between openObject and closeObject on each tap.
 */
using UnityEngine;

public class Gimmick_Drawer : GimmickController
{
    public GameObject openObject;
    public GameObject closeObject;

    private State mState;

    private enum State
    {
        OPEN,
        CLOSE,
    };

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        // Toggles the state: a closed drawer opens and an open drawer closes.
        if (mState == State.CLOSE)
        {
            this.open();
        }
        else if (mState == State.OPEN)
        {
            this.close();
        }
    }

    public void open()
    {
        mState = State.OPEN;

        openObject.SetActive(true);
        closeObject.SetActive(false);
    }

    public void close()
    {
        mState = State.CLOSE;

        openObject.SetActive(false);
        closeObject.SetActive(true);
    }

    protected override void Awake()
    {
        base.Awake();

        // Always starts closed. Nothing here saves the state, so it resets whenever the object is
        // created.
        mState = State.CLOSE;
        this.close();
    }
}
