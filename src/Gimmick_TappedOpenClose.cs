/** 便利クラス
 * [ついてた]ふた[ついてない]ふた
 * 分岐なし：開く ふたが無くなる
 */
public class Gimmick_TappedOpenClose : Gimmick_OpenClose {
    public Gimmick_TappedOpenClose(){}
    public override void Tapped( TapBehaviour iTapBehaviour ){
        
        // Base handling runs first, then the lid flips: closed opens, open closes, and any other
        // state is left unchanged.
        base.Tapped(iTapBehaviour);
        
        // ステートによって動かす
        if( getState() == Gimmick_OpenClose.State.CLOSE ){
            open(true);}
        else if( getState() == Gimmick_OpenClose.State.OPEN ){
            close(true);}
    }
}
