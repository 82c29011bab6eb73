/*
 * Saved state for one part: two flags, four digits and two screw flags. The constructor sizes the
 * arrays to match the _Num0–3 and _Screw_isDetached0–1 keys Settings uses. PartsData zeroes both
 * arrays but leaves the two bools unchanged.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class PartsSaveData
{
    public bool isDetached;
    public bool isCleared;
    public int[] num;
    public bool[] Screw_isDetached;
    public PartsSaveData()
    {
        num = new int[4];
        Screw_isDetached = new bool[2];
    }

    public virtual void PartsData()
    {
        int i = 0;
        for (; i < Extensions.get_length(Screw_isDetached); i++)
        {
            Screw_isDetached[i] = false;
        }
        i = 0;
        for (; i < Extensions.get_length(num); i++)
        {
            num[i] = 0;
        }
    }
} // class PartsSaveData
