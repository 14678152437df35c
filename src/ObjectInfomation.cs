/*
 * Holds one untyped value; GetData throws on a type mismatch, so IsData can check first.
 */
using UnityEngine;

public class ObjectInfomation : MonoBehaviour {
	
	object mData;
	public bool IsData<T_DATA>()
	{
		return this.mData is T_DATA;
	}
	public virtual void SetData<T_DATA>( T_DATA iData ){
		this.mData = iData;
	}
	public T_DATA GetData<T_DATA>(){
		return (T_DATA)this.mData;
	}
} // ObjectInfomation
