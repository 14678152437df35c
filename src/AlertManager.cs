/*
 * Holds notification text, delay and badge constants, stays alive across scene loads, and gates
 * its reset, pause and quit hooks behind the useAlert switch.
 */
using UnityEngine;

public class AlertManager : SingletonMonoBehaviour<AlertManager>
{
	/// <summary>
	/// 通知内容
	/// もし、アプリに遷移しない場合は、ここのメッセージに
	/// 遷移するように促すとよい
	/// </summary>
	private const string ALERT_MESSEGE = "鬼の姑からすぐ逃げよ！";
	
	/// <summary>
	/// 何秒後に通知を送るか
	/// 1 = 1秒
	/// 60 = 1分
	/// 3600 = 1時間
	/// </summary>
	private const int ALERT_SECOND = 3600;

	/// <summary>
	/// 通知したラベル（バッジ）番号(デフォルトは1)
	/// iOSのみ有効。Androidでは意味なし。
	/// 通知といえば赤色ですネ
	/// </summary>
	private const int ALERT_BADGE_NUMBER = 1;

    /// <summary>
    /// Inspector switch: when false, resetAlertNumber, OnApplicationPause and OnApplicationQuit
    /// each return at once.
    /// </summary>
    public bool useAlert;


    private void Awake()
    {
        // DontDestroyOnLoad keeps this object, and so its pause and quit hooks, alive when scenes
        // change.
        DontDestroyOnLoad(this.gameObject);

        resetAlertNumber();
    }

    void OnApplicationPause(bool iPauseStatus)
    {
        if (!useAlert)
        {
            return;
        }

		if (iPauseStatus)
		{
		}
		else
		{
		}
		
    }

    private void resetAlertNumber()
    {
        if (!useAlert)
        {
            return;
        }

    }

	void OnApplicationQuit()
	{
        if (!useAlert)
        {
            return;
        }
	}
}
