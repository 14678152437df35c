using UnityEngine;

/// <summary>
/// Awake is empty; the component does nothing at runtime.
/// </summary>
public class Check_iOS5 : MonoBehaviour {

	// Use this for initialization
	void Awake()
	{
	}
}
