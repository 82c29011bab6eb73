/*
 * Defines three input kind values that the Inspector can serialize.
 */
using UnityEngine;

[System.Serializable]
public enum eInput
{
	AlphaInput,
	NumberInput,
	OrginalInput
}
