/*
 * Base for screen managers that keep several frame objects and show exactly one of them at a time.
 */
using UnityEngine;

[System.Serializable]
public class ManagerComm : MonoBehaviour {
	
	[SerializeField]
	protected GameObject[] frames; // 画面セットをまとめたオブジェクト
	protected int idx;
	
	public virtual new void Awake() { ChangeFrame(0); }
	
	/// <summary>
	/// Every frame is deactivated before the chosen one is activated, so two frames are never left
	/// active; an index outside frames throws.
	/// </summary>
	public virtual void ChangeFrame(int _idx) { // フレーム切り替え
		foreach(GameObject f in frames) {
			f.SetActive(false);
		}
		idx = _idx;
		frames[idx].SetActive(true);
	}
}
