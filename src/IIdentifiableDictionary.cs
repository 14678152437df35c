/*
 * Dictionary that keys values by their own ID. The array constructor skips entries with the
 * invalid ID and keeps the first of any duplicates: IDs 3, 0, 3, 5 with invalid 0 give keys 3 and
 * 5. Get returns the default value for a missing ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class IIdentifiableDictionary<T_ID,T_VALUE> : Dictionary<T_ID,T_VALUE> where T_VALUE : IIdentifiable<T_ID>
{
	private readonly T_ID mInvalidID;
	
	
	public IIdentifiableDictionary( T_VALUE iVALUE, T_ID iInvalidID )
	{
		mInvalidID = iInvalidID;
		// A single value is added even if its ID is the invalid one.
		if( iVALUE == null )
		{
			return;
		}
		T_ID aID = iVALUE.getID();
		this.Add( aID, iVALUE );
	}
	
	public IIdentifiableDictionary( T_VALUE[] iArray, T_ID iInvalidID )
	{
		mInvalidID = iInvalidID;
		if( iArray == null )
		{
			return;
		}
		for(int i = 0; i < iArray.Length; ++i)
		{
			T_ID sKey = iArray[i].getID();
			if( System.Collections.Generic.EqualityComparer<T_ID>.Default.Equals( sKey, mInvalidID ) )
			{
				continue;
			}
			if( this.ContainsKey(sKey) )
			{
				continue;
			}
			this.Add( sKey, iArray[i] );
		}
	}
	
	public T_VALUE Get(T_ID iID )
	{
		T_VALUE sValue;
		if(!TryGetValue( iID, out sValue ))
		{
			sValue = default(T_VALUE);
		}
		return sValue;
	}
	
	public static bool IsEqual( T_ID iValue0, T_ID iValue1 )
	{
		return EqualityComparer<T_ID>.Default.Equals( iValue0, iValue1 );
	}
}
