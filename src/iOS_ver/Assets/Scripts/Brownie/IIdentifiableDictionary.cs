/*
 * Dictionary keyed by each value's own ID, with one ID value reserved as invalid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IIdentifiableDictionary<T_ID, T_VALUE> : Dictionary<T_ID, T_VALUE>
    where T_VALUE : IIdentifiable<T_ID>
{
    private readonly T_ID mInvalidID;

    public IIdentifiableDictionary(T_VALUE iVALUE, T_ID iInvalidID)
    {
        mInvalidID = iInvalidID;
        // This constructor adds the value without checking its ID against the invalid ID.
        if(iVALUE == null)
        {
            return;
        }

        T_ID iID = iVALUE.getID();
        Add(iID, iVALUE);
    }

    public IIdentifiableDictionary(T_VALUE[] iArray, T_ID iInvalidID)
    {
        mInvalidID = iInvalidID;
        if (iArray == null)
        {
            return;
        }

        for (int i = 0; i < iArray.Length; ++i)
        {
            T_ID iID = iArray[i].getID();
            // Invalid IDs are skipped and later duplicates are ignored, so for IDs 3, -1, 3, 5
            // with -1 invalid, the keys are 3 (first element) and 5.
            if(IsEqual(iID, mInvalidID))
            {
                continue;
            }
            if (ContainsKey(iID))
            {
                continue;
            }
            
            Add(iID, iArray[i]);
        }
    }

    public T_VALUE Get(T_ID iID)
    {
        T_VALUE iValue;
        // A missing ID yields default(T_VALUE), which is null for reference types, instead of
        // throwing.
        if (!TryGetValue(iID, out iValue))
        {
            iValue = default(T_VALUE);
        }
        return iValue;
    }

    static public bool IsEqual(T_ID iValue0, T_ID iValue1)
    {
        return EqualityComparer<T_ID>.Default.Equals(iValue0, iValue1);
    }
}
