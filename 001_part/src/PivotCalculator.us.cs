/*
 * Empty behaviour; Main and the constructor contain no code.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PivotCalculator : MonoBehaviour
{
    public PivotCalculator()
    {
    }

    public virtual void Main()
    {
    }
} // class PivotCalculator
