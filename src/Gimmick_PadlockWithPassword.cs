/*
 * Switch-panel padlock. Tapping a Switch flips it. The lock opens when, among the ten children
 * Number_000 to Number_009 under Numbers, exactly the digits in correctNumbers are switched on. On
 * success it finishes the gimmick and removes three photo items from the slot. mLockNumbers, built
 * in Awake, holds the expected on or off state for each digit.
 */
using UnityEngine;


public class Gimmick_PadlockWithPassword : GimmickController {

    [System.Serializable]
    private class LockNumber
    {
        public int number;
        public bool correct;
    }

    /// <summary>
    /// For example, digit 7 formats as "Number_007".
    /// </summary>
    private const string CORRECT_NUMBER_NAME_FORMAT = "Number_{0:000}";

    //正解を記入
    public int[] correctNumbers;

    private LockNumber[] mLockNumbers;

    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
    {
        Switch _switch = iTapBehaviour.GetComponent<Switch>();
        // Taps on objects without a Switch are ignored.
        if(!_switch)
        {
            return;
        }

        _switch.reverseSwitch();
        this.lockCheck();
    }

    private void lockCheck()
    {
        if (checkAnswer())
        {
            SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id).setFinish(true);

            //スロットから[写真の部品]アイテムを排除する
            releaseItemslot("PhotoParts_Right");
            releaseItemslot("PhotoParts_Left");
            releaseItemslot("PhotoFrame");
        }
    }

    protected override void Awake()
    {
        base.Awake();

        this.setupLockNumbers();
    }

    //--
    //inner
    //--
    
    private bool checkAnswer()
    {
        // Order does not matter, but extra switches do. With correctNumbers {1,4}, only switches 1
        // and 4 may be on.
        foreach(LockNumber _lockNumber in mLockNumbers)
        {
            string _numberName = string.Format(CORRECT_NUMBER_NAME_FORMAT, _lockNumber.number);
            Transform _numberObjTrans = transform.Find("Numbers");
            Switch _switch = _numberObjTrans
                .FindChild(_numberName)
                .GetComponent<Switch>();
            if(_lockNumber.correct != _switch.isSwitch()){
                return false;
            }
        }
        return true;
    }

    private void setupLockNumbers()
    {
        // Always ten entries, one for each digit from 0 to 9. Duplicates in correctNumbers have no
        // extra effect.
        mLockNumbers = new LockNumber[10];
        for(int i = 0; i < mLockNumbers.Length; i++)
        {
            LockNumber _number = new LockNumber();
            _number.number = i;
            _number.correct = this.isCorrectNumber(i);
            mLockNumbers[i] = _number;
        }
    }

    private bool isCorrectNumber(int iNumber)
    {
        foreach(int aCorrectNumber in this.correctNumbers)
        {
            if(aCorrectNumber == iNumber) { return true; }
        }
        return false;
    }
}
