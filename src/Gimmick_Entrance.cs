/*
 * Finishes its gimmick when every PanelSwitch is on, then closes the sub view and plays a sound.
 */
using UnityEngine;

public class Gimmick_Entrance : GimmickController
{
    public PanelSwitch[] panelSwitchs;

    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
    {
        base.OnButtonActionHandler(iTapBehaviour);
    }

    public void onInputPanel()
    {
        // Returns early until the answer is complete, so this can be called after every panel
        // input.
        if (!isAnsewer())
        {
            return;
        }

        SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);
        SingletonMonoBehaviour<ViewerManager>.GetInstance().closeSubView();
        playSE(SEList.OPEN_DRAWER);
    }

    private bool isAnsewer()
    {
        // Any switch still off fails the check. An empty array counts as solved.
        foreach (PanelSwitch _switch in panelSwitchs)
        {
            if (_switch.isSwitch() == false)
            {
                return false;
            }
        }
        return true;
    }
}
