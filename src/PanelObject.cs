/*
 * Shows exactly one of a list of panel objects at a time, with _InitIndex holding the current
 * index. Awake hides all panels, maps each non-null one by its index and shows the initial panel;
 * the step methods wrap around at both ends of the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelObject : MonoBehaviour
{
	public GameObject[] List;

	[Header("初期値")]
	public int _InitIndex;

	private Dictionary<int, GameObject> panelItems; // パネルセット

	public void OnValidate()
	{
		if (List == null || List.Length <= 0)
		{
			Debug.LogWarning ("パネルリスト設定してないよ");
			return;
		}
		// In the editor, an out-of-range start index is clamped (5 with three panels becomes 2),
		// and Awake is rerun to show that panel.
		_InitIndex= Mathf.Clamp(_InitIndex,0, List.Length - 1);

		Awake ();
	}

	/// <summary>
	/// 現在のインデックス取得
	/// </summary>
	public int getIndex()
	{
		return _InitIndex;
	}
	/// <summary>
	/// 現在のインデックス設定
	/// </summary>
	public void setIndex(int iIndex )
	{
		GameObject panel;
		// A missing or null entry is skipped, so selecting a null slot leaves every panel hidden.
		if(panelItems.TryGetValue(_InitIndex, out panel) && panel)
		{
			panel.SetActive( false );
		}
		if(panelItems.TryGetValue(iIndex, out panel) && panel)
		{
			panel.SetActive( true );
		}
		_InitIndex = iIndex;
	}
	/// <summary>
	/// 現在のインデックスを+1する
	/// </summary>
	/// <returns>The increment index.</returns>
	public int incremantIndex()
	{
		int newIndex = _InitIndex + 1;
		// Wraps past the end: with three panels, index 2 steps to 0, and decrementIndex steps 0
		// back to 2.
		if(newIndex > List.Length - 1)
		{
			newIndex = 0;
		}
		setIndex( newIndex );
		return _InitIndex;
	}

	/// <summary>
	/// 現在のインデックスを-1する
	/// </summary>
	/// <returns>The decrement index.</returns>
	public int decrementIndex()
	{
		int newIndex = _InitIndex - 1;
		if(newIndex < 0 )
		{
			newIndex = List.Length - 1;
		}
		setIndex( newIndex );
		return _InitIndex;
	}

	void Awake()
	{
		panelItems = new Dictionary<int, GameObject>();
		for (int i = 0; i < List.Length; i++)
		{
			if (List[i] == null)
			{
				Debug.LogWarning (" null ", this);
			}
			else
			{
				List[i].SetActive (false);
				panelItems.Add(i, List[i]);
			}
		}

		setIndex(_InitIndex);
	}
}
