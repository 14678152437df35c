/*
 * Gives cached access to the SpriteRenderer. On Awake, when _isAssetBundleSprite is set, it swaps
 * the sprite for one looked up in Images by _filePath.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[DisallowMultipleComponent]
public class SpriteRendererHelper : MonoBehaviour {

	public bool _isAssetBundleSprite;
	public string _filePath;
	private SpriteRenderer mSpriteRenderer;

	public SpriteRenderer getSpriteRenderer(){
		if(mSpriteRenderer == null){
			mSpriteRenderer = GetComponent<SpriteRenderer>();
		}
		return mSpriteRenderer;
	}
	public Sprite getSprite(){
		return getSpriteRenderer().sprite;
	}
	private void Awake(){
		if(!_isAssetBundleSprite){
			return;
		}
		// A null or empty path leaves the sprite set in the scene.
		if(_filePath == null || _filePath == string.Empty){
			return;
		}
		GetComponent<SpriteRenderer>().sprite = Images.GetInstance().getSprite(_filePath);
	}
}
