/*
 * Holds one untyped value; check with IsData before calling GetData, because its cast throws on a
 * type mismatch.
 */
using UnityEngine;

public class ObjectInfomation : MonoBehaviour
{
    private object mData;

    public bool IsData<T_DATA>()
    {
        return mData is T_DATA;
    }
    public virtual void SetData<T_DATA>(T_DATA iData)
    {
        mData = iData;
    }

    public T_DATA GetData<T_DATA>()
    {
        return (T_DATA)mData;
    }
}
