/*
 * A serializable record for a puzzle element, identified by its int ID, with a finish flag set at
 * runtime.
 */
using UnityEngine;
using System;

[Serializable]
public class Gimmick : IIdentifiable<int> 
{
    public int ID;
    public string Name;
    public string ViewName;
	public string Comment;

    private bool mFinish;
		
	public int getID() 
	{
		return ID;	
	}

	public string getName() 
	{	
		return Name;
	}

	public string getComment()
	{
		return Comment;
	}

	public bool isFinish() 
	{
		return mFinish;
	}	
	
	/// <summary>
	/// Every call, even with an unchanged value, makes GimmickManager refresh controllers for this
	/// gimmick.
	/// </summary>
	public void setFinish( bool iIs )
	{
		mFinish = iIs;
        SingletonMonoBehaviour<GimmickManager>.GetInstance().updateActiveGimmickControllers( this );
	}
}
