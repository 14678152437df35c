using UnityEngine;

/// <summary>
/// リアクションメニュークラス
/// </summary>
public class BRMenu : MonoBehaviour 
{
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iButton">ボタン情報</param>
	public virtual void OnButtonActionHandler( BRMenuButton iButton )
	{
	}

	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iButtonGroup">ボタングループ情報</param>
	public virtual void OnButtonActionHandler( ButtonGroup iButtonGroup )
	{
	}
}
