/*
 * Single-digit input: each tap on the child named Button adds one, wrapping 9 back to 0, and every
 * change swaps the digit prefab shown under numberLocator.
 */
using UnityEngine;

public class InputNumber : ButtonGroup {

    // 数字オブジェクトを置く位置
    public Transform numberLocator;
    
    private int mNumber = 0;
    public string resoucesPath = "FontNumbers/Digital";
    
    public int getNumber(){ return mNumber; }
    
    public void setNumber( int iNumber ){ 
        if( iNumber < 0 ){
            // Out-of-range values jump to the opposite end rather than wrapping modulo 10: 10
            // becomes 0 and -1 becomes 9, but 15 also becomes 0.
            iNumber = 9;
        }else if( iNumber > 9 ){
            iNumber = 0;
        }
        mNumber = iNumber; 
        updateNumberObject();}
    
    public void addNumber(){ addNumber( 1 ); }
    
    public void addNumber( int iAddNumber ){
        setNumber( mNumber + iAddNumber );
    }
    
    // 決定
    public override void OnButtonActionHandler( TapBehaviour iTapBehaviour ){
        base.OnButtonActionHandler( iTapBehaviour );
		if( iTapBehaviour.name == "Button" ){
			addNumber();
		}
        
    }
    
    private void updateNumberObject(){
        // Only the first child is removed, so the locator is expected to hold just the previous
        // digit.
        if( numberLocator.childCount > 0 ){
            Transform aChild = numberLocator.GetChild( 0 );
            GameObject.Destroy( aChild.gameObject );
        }
        
        // The prefab path is the folder plus the digit, e.g. FontNumbers/Digital/3.
        string aPath = resoucesPath + "/" + mNumber;
        
        Transform aResource = Resources.Load<Transform>( aPath );
        Transform aInstance = (Transform)Instantiate( aResource );
        
        aInstance.parent = numberLocator;
        aInstance.localPosition = Vector3.zero;
        
    }
    
    protected override void Awake(){
        base.Awake();
        mNumber = 0;
        updateNumberObject();
    }
}
