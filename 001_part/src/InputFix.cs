/*
 * Each time this object is enabled, it sends the preset value v[i] to each inputs[i] through a
 * SetText message, so v needs at least as many entries as inputs.
 */
using UnityEngine;

[System.Serializable]
public class InputFix : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] inputs;
	[SerializeField]
	private int[] v;
	
	public virtual new void OnEnable() {
		for (int i = 0; i < inputs.Length; i++) {
			inputs[i].SendMessage("SetText", v[i]);
		}
	}
}
