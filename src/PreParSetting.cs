/*
 * Component that only holds inspector references to Items, Views and Gimmicks.
 */
using UnityEngine;

public class PreParSetting : MonoBehaviour {

	public Items items;
	public Views views;
	public Gimmicks gimmicks;

}
