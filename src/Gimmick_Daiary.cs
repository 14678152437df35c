using UnityEngine;

public class Gimmick_Daiary : Gimmick_OpenClose
{
    //クリア順序状態
    public int[] correct;

    //プレイヤーが選択する数字が表示されるオブジェクト達
    public PanelObject[] panelObjects;

    //イベント
    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        // Each tap on a PanelObject plays a sound and advances its index; the gimmick finishes
        // and opens once every index matches correct.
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
            //ギミック終了
            setFinish(true);
            open(true);
        }
    }

    //---------------
    //inner
    //---------------

    private bool isPanelsCheck()
    {
        //チェック
        for (int i = 0; i < panelObjects.Length; i++)
        {
            // correct needs at least as many entries as panelObjects.
            if (correct[i] != panelObjects[i].getIndex())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Restores the open state from the saved finish flag.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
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
