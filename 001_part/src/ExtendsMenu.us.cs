/*
 * Empty behaviour; Main and the constructor contain no code.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ExtendsMenu : MonoBehaviour
{
    public ExtendsMenu()
    {
    }

    public virtual void Main()
    {
    }
} // class ExtendsMenu
