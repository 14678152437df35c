using UnityEngine;

/// <summary>
/// アスペクト比調整用スクリプト
/// 多少無理やりな感じなので、使わないかも
/// </summary>
public class AspectUtility : MonoBehaviour
{
	// アスペクト比指定用ー！
	public float m_x_aspect = 4;
	public float m_y_aspect = 3;
	
	
	/// <summary>
	/// 初期化時にカメラを調整する
	/// </summary>
	void Awake()
	{
		// カメラ取得！
		Camera _camera = this.GetComponent<Camera>();
		
		//ビューポートを調整し、アスペクト比に合わせる
		Rect _cam_rect = calcAspect(m_x_aspect, m_y_aspect);
		// Needs a Camera on the same object, and m_y_aspect must not be zero.
		_camera.rect = _cam_rect;
	}
	

	/// <summary>
	/// 横（要素４番）縦（要素３番）の比率を元に、画面上にどう差し込めばいいのかを返す
	/// </summary>
	/// <param name="width"></param>
	/// <param name="height"></param>
	/// <returns></returns>
	public Rect calcAspect(float width, float height)
	{
		//指定されたアスペクト比
		float    _target_aspect = width / height;
		
		//現在の画面アスペクト比
		float    _window_aspect = (float)Screen.width/(float)Screen.height;
		
		//指定されたアスペクト比で画面を埋めた時の縦の比率
		float    _dif_aspect    = _window_aspect/_target_aspect;
		
		Rect    _rect    = new Rect(0.0f, 0.0f, 1.0f, 1.0f);        // デフォルト値を設定
		
		//指定されたアスペクト比で画面を埋めた時に余る縦の比率に合わせる
		if(1.0f > _dif_aspect){
			_rect.x = 0.0f;       // 矩形のX位置をとりあえず指定
			_rect.y = (1.0f - _dif_aspect) / 2.0f;    // 矩形のY位置を調整
			_rect.width  = 1.0f;            // 矩形の幅をとりあえず指定
			_rect.height = _dif_aspect;        // 矩形の高さを調整
		}
		//指定されたアスペクト比で画面を埋めた時に余る横の比率に合わせる
		else {        // 矩形とビューポートの縦横比が異なったら
			float    _diff_aspect    = 1.0f/_dif_aspect;      // 差分アスペクト比（逆数）
			_rect.x = (1.0f-_diff_aspect)/2.0f;         // 矩形のX位置を調整
			_rect.y = 0.0f;             // 矩形のY位置をとりあえず指定
			_rect.width  = _diff_aspect;          // 矩形の幅を調整
			_rect.height = 1.0f;              // 矩形の高さをとりあえず指定
		}
		return _rect;
	}
}
