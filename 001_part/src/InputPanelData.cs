/*
 * Settings for one input dial: the symbol count used for wraparound, the glyph material and that
 * material's tile grid size.
 */
using System;
using UnityEngine;

[System.Serializable]
public class InputPanelData {
	public int inum;
	public Material img;
	public int x;
	public int y;
}
