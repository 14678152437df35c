/*
 * Number button for a numeric padlock: each tap runs the base input handling, then asks the
 * enclosing Gimmick_PadLockWithNumbers to check the code, then plays the configured tap sound.
 */
using UnityEngine;

public class PasswordInputNumber : InputNumber
{
    //----------------------------------------------------------
    // member's


    public SEList tapButtonSE;

    private Gimmick_PadLockWithNumbers mInputedHandler;
    private SoundManager mSoundManager;
    //----------------------------------------------------------
    // override method's
	public override void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
        base.OnButtonActionHandler(iTapBehaviour);
        // The check runs after the base handler, so it comes once this tap's input has been
        // handled.
        mInputedHandler.lockCheck();
        mSoundManager.PlaySE(tapButtonSE);
    }

    //----------------------------------------------------------
    // protected method's
    protected override void Awake()
    {
        base.Awake();
        setInputedHandler();
        mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
    }


    //----------------------------------------------------------
    // private method's


	/// <summary>
	/// 親階層から、Gimmick_PadLockWithNumbersスクリプトを検索する
	/// </summary>
	private void setInputedHandler()
	{
		// Walks from this object up through its parents and keeps the first padlock found; the
		// handler is set once, in Awake.
		for(Transform t = transform; t != null; t = t.parent)
		{
			// Gimmick_PadLockWithNumbersコンポーネント探す
            mInputedHandler = t.GetComponent<Gimmick_PadLockWithNumbers>();
            if( mInputedHandler != null )
			{
				break;
			}
		}
	}
}
