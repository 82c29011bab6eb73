/*
 * Fades a white overlay in while enabled, adding 0.008 alpha per fixed step until it reaches 1,
 * about 125 steps. At step 300 it calls bombManager.Show and resets, so the cycle repeats for as
 * long as the object stays enabled.
 */
using UnityEngine;

[System.Serializable]
public class WhiteOut : MonoBehaviour {
	
	[SerializeField]
	private BombManager bombManager;
	
	private float _alpha;
	private int cnt;
	
	public virtual new void OnEnable() { Init(); }
	
	public virtual void Init() {
		cnt = 0;
		_alpha = 0.0f;
		SetAlpha(_alpha);
	}
	
	public virtual new void FixedUpdate() {
		cnt++;
		
		if (_alpha < 1.0f) _alpha += 0.008f;
				
		if (cnt < 300) {
			SetAlpha(_alpha);
		} else {
			bombManager.Show();
			
			Init();
		}
	}
	
	public virtual void SetAlpha(float a) {
		// Writes to .material, which gives this renderer its own material instance rather than the
		// shared one.
		GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, a);
	}	
}
