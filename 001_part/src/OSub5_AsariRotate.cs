/*
 * Spins this object by d degrees about its z axis every frame, so the speed depends on the frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class OSub5_AsariRotate : MonoBehaviour {
	
	[SerializeField]
	private float d; // 回転角度（度）
	
	public virtual new void Start () {
	}
	
	public virtual new void Update () {
		transform.Rotate(new Vector3(0, 0, d));
	}
}
