/*
 * Replaces the global physics gravity while this object is enabled: z stays at 9.8 and x and y
 * follow the device tilt. The original value is stored on enable and restored on disable, because
 * gravity is shared by the whole scene.
 */
using UnityEngine;

[System.Serializable]
public class OSub1_GravityController : MonoBehaviour {
	
	private Vector3 orgGravity; // 初期値保持用
	private Vector3 acceleration;
	
	public virtual new void Start () {
		
	}
	
	public virtual new void OnEnable() {
		orgGravity = Physics.gravity;
		Physics.gravity = new Vector3(0, 0, 9.8f);
	}
	
	public virtual new void OnDisable() {
		Physics.gravity = orgGravity;
	}
	
	public virtual new void Update() {
		acceleration = Input.acceleration;
		Physics.gravity = new Vector3(LimitG(acceleration.x * 8), LimitG(acceleration.y * 8), 9.8f);
	}
	
	public virtual float LimitG(float ggg) {
		// Clamps to ±9.8; for example, acceleration.x 0.5 gives 4, and 1.5 gives 12, which is
		// clamped to 9.8.
		return ggg <= 9.8f ? (ggg >= -9.8f ? ggg : -9.8f) : 9.8f;
	}
}
