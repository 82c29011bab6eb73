/*
 * Fires five particle objects in sequence once StartPlay is called, counting Update calls;
 * enabling the object resets the counter and hides them all.
 */
using UnityEngine;

[System.Serializable]
public class ed_Fireworks : MonoBehaviour
{
	[SerializeField]
	private GameObject[] fws;
	private int cnt;
	private bool isStart;
	
	public void Start()
	{
		
	}
	
	//アクティベートされた時のリセット
	public void OnEnable()
	{
		isStart = false;
		cnt = 0;
		foreach(GameObject go in fws){
			go.SetActive(false);
		}
	}
	
	public void Update()
	{
		// With d = 10, fws[0] through fws[4] fire at counts 10, 20, 30, 40 and 50. At 50 the count
		// resets to 0, so the cycle repeats every 51 Updates and needs at least five entries.
		int d = 10; // Delay
		if(isStart){
			if(cnt == d) PlayParticle(0);
			if(cnt == d*2) PlayParticle(1);
			if(cnt == d*3) PlayParticle(2);
			if(cnt == d*4) PlayParticle(3);
			if(cnt == d*5){
				PlayParticle(4);
				cnt = 0;
			}else{
				cnt++;
			}
		}
	}
	
	public void StartPlay()
	{
		isStart = true;
	}
	
	public void PlayParticle(int n)
	{
		// The object is activated before Play so that the particle system can run.
		fws[n].SetActive(true);
		((ParticleSystem)fws[n].GetComponent(typeof(ParticleSystem))).Play();
	}
}
