/*
 * Shows a box as one of two prefab images, closed or open, and flips between them on each tap.
 * Each image is loaded from Resources and instantiated only when first needed, then reused by
 * switching its active flag. Awake clears both references and puts the box in the closed state.
 */
using UnityEngine;

/**
 * 16ぎみっくぎみっく　宝箱
 * 分岐なし：開く
 */
public class Gimmick_WoodedBox : GimmickController {
    // 宝箱開けた後の画像
    private const string OPEN_RESOURCE_PATH = "Gimmicks/WoodBox_Open";
    // 宝箱開ける前の画像
    private const string CLOSE_RESOURCE_PATH = "Gimmicks/WoodBox_Close";
    // 宝箱開けた後の画像
    private Transform mWoodedBox_Open;
    // 宝箱開ける前の画像
    private Transform mWoodedBox_Close;
    // 現在の木箱のステート
    private Gimmick_WoodedBox_State mState;
    
    /// <summary>
    /// 手かざし
    /// </summary>
    /// <param name="iTapBehaviour">Action button.</param>
    public override void Tapped( TapBehaviour iTapBehaviour ){
        // ステートを反対にした物に変える
        if( mState == Gimmick_WoodedBox_State.CLOSE ){
            // Anything other than CLOSE counts as open, so each tap moves to the other of the two
            // states.
            changeState( Gimmick_WoodedBox_State.OPEN );}
        else{
            changeState( Gimmick_WoodedBox_State.CLOSE );}
    }
    
    /// <summary>
    /// ステートを変える。
    /// </summary>
    /// <param name="iState">Gimmick woodedbox state.</param>
    public void changeState( Gimmick_WoodedBox_State iState ){
        // ステートを変更
        if( iState == Gimmick_WoodedBox_State.CLOSE ){
            // 開ける前のステート
            // 開ける前の画像が無ければ、作成する
            if( mWoodedBox_Open != null ){mWoodedBox_Open.gameObject.SetActive(false);}
            // The closed image is created once; later calls only reactivate it after hiding the
            // open image.
            if( mWoodedBox_Close == null ){
                Transform aWoodedBoxResource = Resources.Load<Transform>(CLOSE_RESOURCE_PATH);
                mWoodedBox_Close = createWoodedBox(aWoodedBoxResource);
            }
            mWoodedBox_Close.gameObject.SetActive(true);
        }
        else if( iState == Gimmick_WoodedBox_State.OPEN ){
            // 開けた後のステート
            // 開けた後の画像が無ければ、作成する
            if( mWoodedBox_Close != null ){mWoodedBox_Close.gameObject.SetActive(false);}
            if( mWoodedBox_Open == null ){
                Transform aWoodedBoxResource = Resources.Load<Transform>(OPEN_RESOURCE_PATH);
                // Only the open image gets the fixed offset (-33, -35, 0), replacing the zero
                // local position set by createWoodedBox.
                mWoodedBox_Open = createWoodedBox(aWoodedBoxResource);
                // 描画位置だけは、少しだけ特殊な設定値になっているので、このタイミングで変更を掛ける
                mWoodedBox_Open.localPosition = new Vector3(-33f, -35f, 0f);
            }
            mWoodedBox_Open.gameObject.SetActive(true);
        }
        
        mState = iState;
    }
    
    /// <summary>
    /// 木箱を作る。
    /// </summary>
    /// <returns>The wooded box.</returns>
    /// <param name="iResource">I resource.</param>
    public Transform createWoodedBox( Transform iResource ){
        // The copy becomes a child of this box at its local origin.
        Transform aWoodedBox = (Transform)Instantiate(iResource);
        aWoodedBox.parent = transform;
        aWoodedBox.transform.localPosition = Vector3.zero;
        // 使ったリソースを解放
        iResource = null;
        Resources.UnloadAsset( iResource );
        
        return aWoodedBox;
    }
    
    /// <summary>
    /// INIT
    /// </summary>
    protected override void Awake(){
        base.Awake();
        
        // Clearing both references before changeState means the closed image is instantiated here.
        mWoodedBox_Open = null;
        mWoodedBox_Close = null;
        
        // 該当するステートにする（初めに当たり判定をオフに出来る）
        changeState( Gimmick_WoodedBox_State.CLOSE );
    }
}
