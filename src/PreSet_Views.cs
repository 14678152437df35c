/*
 * Component that only holds an inspector reference to a Views object.
 */
using UnityEngine;

public class PreSet_Views : MonoBehaviour {
	
	public Views views;
	
}
