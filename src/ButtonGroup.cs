using UnityEngine;

/// <summary>
/// ボタングループ
/// </summary>
public class ButtonGroup : MonoBehaviour
{
	/// <summary>
	/// Holds the last TapBehaviour reported by any handler, so GetColler returns whichever button
	/// most recently acted.
	/// </summary>
	private TapBehaviour mColler;

	public TapBehaviour GetColler()
	{
		return mColler;
	}

	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void OnButtonActionHandler(TapBehaviour iTapBehaviour)
	{
		mColler = iTapBehaviour;
	}
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void OnTappedExit(TapBehaviour iTapBehaviour)
	{
		mColler = iTapBehaviour;
	}
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void TapDown(TapBehaviour iTapBehaviour)
	{
		mColler = iTapBehaviour;
	}
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void Tapped(TapBehaviour iTapBehaviour)
	{
		mColler = iTapBehaviour;
	}
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void TapPress(TapBehaviour iTapBehaviour)
	{
		mColler = iTapBehaviour;
	}
	/// <summary>
	/// ボタン反応（ハンドラ）
	/// </summary>
	/// <param name="iTapBehaviour">ボタン情報</param>
	public virtual void TapUp(TapBehaviour iTapBehaviour){
		mColler = iTapBehaviour;
	}

	protected virtual void Awake()
	{
	}
}
