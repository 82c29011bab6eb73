/*
 * Moves this object once at start to sit under a screen point near the top-right corner, with
 * offsets scaled by the screen factor.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPositionJustification : MonoBehaviour {
	public virtual new void Start() {
		// 解体、ICチップはカメラ基準座標から相対位置
		Vector3 v = new Vector3();
		
		float aspect = Singleton.GetScreenScale();
		v.x = Screen.width - 80f * aspect; // x
		v.y = Screen.height - 200f * aspect; // y
						
		// Screen z is the distance from the camera, so for an unrotated camera facing +z this puts
		// the object on world z = 0.
		v.z = -Camera.main.transform.position.z; // z
		gameObject.transform.position = Camera.main.ScreenToWorldPoint(v);
	}
}
