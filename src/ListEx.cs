/*
 * Extends the generic List with enqueue, which logs the current capacity and then appends the
 * value at the end, so it behaves like Add; enqueue does not call the two private shift helpers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListEx<T_TYPE> : List<T_TYPE> {
	public ListEx() {
	}
	
	/// <summary>
	/// エンキュー
	/// </summary>
	/// <param name="iValue">number of add.</param>
	public void enqueue(T_TYPE iValue) {
		
		Debug.Log(base.Capacity);
		int lListCount_ = this.Count;
		if (lListCount_ >= base.Capacity) {
		}
		Add(iValue);
	}
	
	private void valueMoveLeft(int iMoveRange = 1) {

		int lListCount_ = this.Count;
		for(int i = iMoveRange; i < lListCount_ - iMoveRange; ++i) {
			this[i - iMoveRange] = this[i];
		}
	}
	
	private void valueMoveRight(int iMoveRange = 1) {

		int lListCount_ = this.Count;
		for(int i = lListCount_ - 1 - iMoveRange; i >= 0; --i) {
			this[i] = this[i + iMoveRange];
		}
	}
}
