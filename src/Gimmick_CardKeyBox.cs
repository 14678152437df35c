/*
 * Panel-code lock. Each tap on a PanelObject plays a sound and moves that panel's index forward.
 * Once every index matches correct, the gimmick is marked finished.
 */
using UnityEngine;

public class Gimmick_CardKeyBox : Gimmick_TappedOpenClose_CheckGimmick
{
    public int[] correct;
    public PanelObject[] panelObjects;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        //button push
        PanelObject _button = iTapBehaviour.GetComponent<PanelObject>();
        if (_button == null)
        {
            return;
        }

        //update num
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.LOCKED_DOOR);
        _button.incremantIndex();

        if (isPanelsCheck())
        {
            setFinish(true);
        }
    }

    //---------------
    //inner
    //---------------

    private bool isPanelsCheck()
    {
        // Walks panelObjects, so correct needs at least that many entries. Example: correct
        // {2,0,1} matches only when the panels sit at 2, 0 and 1.
        for(int i = 0; i < panelObjects.Length; i++)
        {
            if(correct[i] != panelObjects[i].getIndex())
            {
                return false;
            }
        }
        return true;
    }

    protected override void Awake()
    {
        base.Awake();
        // Restores the saved result, so a finished box starts open.
        if (isFinish())
        {
            this.open();
        }
        else
        {
            this.close();
        }
    }
}
