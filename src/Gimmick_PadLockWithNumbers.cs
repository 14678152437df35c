/*
 * Number padlock. lockCheck compares each InputNumber with correctNumbers. On a match it finishes
 * the gimmick, removes the TVController item, plays a sound and closes the sub view.
 */
using UnityEngine;

public class Gimmick_PadLockWithNumbers : GimmickController
{
    //数字が縦に並んでいるとき、上から順番
    public int[] correctNumbers;
    public InputNumber[] inputedNumbers;

    public void lockCheck()
    {
        if (checkAnswer())
        {
            SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);

            //スロットから[TVController]アイテムを排除する
            releaseItemslot("TVController");

            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.OPEN_DOOR);
            //アイテムを使用
            SingletonMonoBehaviour<ViewerManager>.GetInstance().closeSubView();
        }
    }

    private bool checkAnswer()
    {
        // Loops over correctNumbers, so inputedNumbers needs at least that many entries. Example:
        // {4,2} needs the first two dials at 4 and 2.
        for (int i = 0; i < correctNumbers.Length; i++)
        {
            if (correctNumbers[i] != inputedNumbers[i].getNumber())
            {
                return false;
            }
        }
        return true;
    }


}
