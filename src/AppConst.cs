/// <summary>
/// Holds app-wide constants: the title and hashtag, a local notification delay of 10 seconds whose
/// title and message are built from the title, and the store page address.
/// </summary>
public class AppConst
{
    public const string	APP_TITLE = "Guest Room";
    public const string	HASH_TAG = "#guest_room";

    /// <summary>
    /// デフォルトのローカル通知
    /// </summary>
    public const int	LOCAL_NOTIFICATION_TIME = 10;				// ローカル通知までの時間（秒）
    public const string LOCAL_NOTIFICATION_MSG	= APP_TITLE;		// ローカル通知のタイトル
    public const string LOCAL_DETAIL_MSG		= APP_TITLE + "！";	// ローカル通知のメッセージ

    /// <summary>
    /// Androidストア
    /// </summary>
	public const string	STORE_URL = "https://play.google.com/store/apps/details?id=jp.co.dalrimex.escapeGuestRoom";
}
