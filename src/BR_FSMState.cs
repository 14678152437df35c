/*
 * Base for one state: Init binds its ID and owning machine and returns itself, so it can be added
 * inline; Enter, Update and Exit are empty hooks.
 */
using UnityEngine;

public class BR_FSMState<T_ID,T_TYPE>
{
	private T_ID mID;
	private BR_FSM<T_ID,T_TYPE> mFSM;
	
	virtual public BR_FSMState<T_ID, T_TYPE> Init( T_ID iID, BR_FSM<T_ID,T_TYPE> iFSM )
	{
		this.mID = iID;
		this.mFSM = iFSM;
		return this;
	}
	
	virtual public void Terminate()
	{
		this.mID = default(T_ID);
		this.mFSM = null;
	}
	
	//	Method
	virtual public void Enter()
	{
	}
	
	virtual public void Update(){}
	
	virtual public void Exit()
	{
	}
	
	public T_ID GetID()
	{
		return this.mID;
	}
	public BR_FSM<T_ID, T_TYPE> GetFSM()
	{
		return this.mFSM;
	}
	public T_TYPE GetThis()
	{
		return this.mFSM.GetThis();
	}
}
