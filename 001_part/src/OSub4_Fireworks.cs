/*
 * Each time this object is enabled, it picks the next firework of the first three in fws, cycling,
 * and launches it with sound after a 0.4-second delay. Disabling the object stops and hides the
 * firework that was chosen last.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OSub4_Fireworks : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] fws;
	private int idx;
	
	private GameObject fw;

	public virtual new void Awake() {
		idx = 0;
		foreach(GameObject f in fws) {
			f.SetActive(false);
		}
	}
	
	public virtual new void OnEnable() {
		fw = fws[idx];
		StartCoroutine(Uchiage());
		idx++;
		// The wrap at 3 cycles through fws[0] to fws[2] only.
		if (idx == 3) idx = 0;
	}
	
	public virtual IEnumerator Uchiage() {
		yield return new WaitForSeconds(0.4f);
		SoundManager.PlaySound("fw");
		fw.SetActive(true);
		// Simulating from time zero with a restart resets the particles before Play, so any
		// earlier burst does not carry over.
		fw.GetComponent<ParticleSystem>().Simulate(0, true, true);
		fw.GetComponent<ParticleSystem>().Play();
	}
	
	public virtual new void OnDisable() {
		fw.GetComponent<ParticleSystem>().Stop();
		fw.SetActive(false);
	}
}
