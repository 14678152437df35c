using UnityEngine;

/// <summary>
/// Awake is empty, so attaching this component has no effect.
/// </summary>
public class CameraContrller : MonoBehaviour {
	// Use this for initialization
	void Awake()
	{
	}
}
