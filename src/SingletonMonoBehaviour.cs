/*
 * Keeps one live component of type T: GetInstance finds it lazily, and Awake destroys the
 * GameObject of any later duplicate before its Initialize can run.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {	
	protected static T sInstance;
	public static T GetInstance() {
		if (sInstance == null) {
			sInstance = (T)FindObjectOfType(typeof(T));
		}
		
		return sInstance;
	}
	
	protected virtual void Initialize () { }
	
	void Awake() {
		if (sInstance == null) {
			sInstance = GetInstance();
			if (sInstance == null) {
				Debug.LogError(gameObject.name);
			}
		}
		
		if (sInstance != this) {
			DestroyObject(gameObject);
			return;
		}
		
		Initialize();
	}
}
