/*
 * Holds states keyed by ID for one owner object and runs the current one. Init must come first,
 * then AddState for each ID, then ChangeState before any Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class BR_FSM<T_ID,T_TYPE>
{
	private T_TYPE mThis;
	private Dictionary<T_ID, BR_FSMState<T_ID, T_TYPE>> mStateDictionary;
	private BR_FSMState<T_ID, T_TYPE> mState;
	private T_ID mCurrentID;

	public T_TYPE GetThis()
	{
		return this.mThis;
	}

	public T_ID GetID()
	{
		return this.mCurrentID;
	}

	public BR_FSM<T_ID, T_TYPE> Init( T_TYPE iThis )
	{
		this.mThis = iThis;
		this.mStateDictionary = new Dictionary<T_ID, BR_FSMState<T_ID, T_TYPE>>();
		this.mState = null;
		return this;
	}

	public void Terminate()
	{
		foreach( BR_FSMState<T_ID, T_TYPE> sValue in this.mStateDictionary.Values )
		{
			sValue.Terminate();
		}
		this.mStateDictionary.Clear();
		this.mThis = default(T_TYPE);
		this.mStateDictionary = null;
		this.mState = null;
	}
	
	public void AddState( T_ID iStateID, BR_FSMState<T_ID, T_TYPE> iState )
	{
		// Each add overwrites the current ID, so before the first ChangeState, GetID reports the
		// last added state.
		this.mCurrentID = iStateID;
		this.mStateDictionary.Add(iStateID, iState.Init(iStateID, this));
	}
	
	public BR_FSMState<T_ID, T_TYPE> GetState( T_ID iStateID )
	{
		return this.mStateDictionary[iStateID];
	}
	
	public void ChangeState( T_ID iStateID )
	{
		if(this.mState != null)
		{
			// Exit runs before the lookup, so an unknown ID throws after the old state has already
			// exited.
			this.mState.Exit();
		}
		this.mState = this.mStateDictionary[iStateID];
		this.mCurrentID = iStateID;
		this.mState.Enter();
	}
	
	public void Update()
	{
		this.mState.Update();
	}
}
