/*
 * Panel button that, when tapped, runs the base input handling and then reports itself to the
 * nearest Gimmick_PanelLock at or above it in the hierarchy.
 */
using UnityEngine;

public class PanelButtonGroup : ButtonGroup
{
	public PanelObject panelObject;
    private Gimmick_PanelLock mPanelLock;

	/// <summary>
	/// パネルを切り替える
	/// </summary>
	public void incremantIndex()
	{
		// panelライト
		panelObject.incremantIndex();
	}
	
    public override void Tapped(TapBehaviour iTapBehaviour)
	{
        // The lock is found lazily and cached; if none is found, the tap is dropped with a warning
        // and the search runs again on the next tap.
        if( mPanelLock == null )
        {
            searchPanelLock();
        }
		if( mPanelLock == null )
		{
			Debug.LogWarning("Gimmick_PanelLock is not fount ..." , this );
			return;
		}

        if( panelObject == null )
		{
			Debug.LogWarning("panel is not foune ..." , this );
			return;
		}
		// 入力処理
        base.OnButtonActionHandler(iTapBehaviour);
		mPanelLock.TappedPanelButton(this);
	}

	/// <summary>
	/// 親階層から、PanelLockスクリプトを検索する
	/// </summary>
    public void searchPanelLock()
	{
        mPanelLock = null;
		for(Transform t = transform; t != null; t = t.parent)
		{
			// Gimmick_PanelLockコンポーネント探す
            mPanelLock = t.GetComponent<Gimmick_PanelLock>();
            if( mPanelLock != null )
			{
				break;
			}
		}
	}
}
