/*
 * Each time this object is enabled, it hides itself if its part is marked detached in the shared
 * settings and shows itself otherwise.
 */
using UnityEngine;

[System.Serializable]
public class DetachParts : MonoBehaviour {
	
	[SerializeField]
	private string nm; // 部品名オブジェクトマネージャが保持しているやつと必ず一致させること
	
	public virtual new void OnEnable() {
		if (Settings.data[nm].isDetached) gameObject.SetActive(false);
		else gameObject.SetActive(true);
	}
}
