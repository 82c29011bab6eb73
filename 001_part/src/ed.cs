/*
 * Plays a timed ending sequence. On enable it resets its counters, hides the text, shows the first
 * sprite and posts a request whose numeric reply goes to the result board. Each physics step
 * advances a tick count, and every eighth tick advances the stage that drives sprite frames, text
 * reveals with sounds, fireworks and the result board.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ed : MonoBehaviour {

	int cnt = 0;
	int n = 0;
	[SerializeField] GameObject imgObject=null;
	[SerializeField] Sprite[] image=null;
	/// <summary>
	/// Holds either the English or the Japanese array, chosen in Awake, so both arrays are indexed
	/// alike.
	/// </summary>
	GameObject[] text;
	[SerializeField] GameObject[] text_en=null;
	[SerializeField] GameObject[] text_ja=null;
	[SerializeField] GameObject resultBoard=null;
	[SerializeField] GameObject fw=null;

	SpriteRenderer sr;

	WWW www;

	public virtual void Awake () {

		text = text_en;
		if (Singleton.lang == "ja") text = text_ja;
		sr = (SpriteRenderer)imgObject.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void OnEnable () {

		cnt = 0;
		n = 0;
		foreach(GameObject go in text) go.SetActive(false);
		ChangeImage(0);
		StartCoroutine(GetNo());
	}

	public virtual void OnDisable () {

		www.Dispose();
	}

	public virtual IEnumerator GetNo () {

		string url = "http://scores.example/getclearno.php";
		WWWForm form = new WWWForm();
		form.AddField("app", Settings.appID);
		form.AddField("process", "out_num");
		form.AddField("update", "1");
		www = new WWW(url, form);
		yield return www;
		int no;
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log("get no. error.");
		} else if (int.TryParse(www.text, out no)) {
			resultBoard.SendMessage("SetNo", no);
		}
	}

	public virtual void FixedUpdate () {
		
		cnt++;
		// Stages 5 to 15 show sprites 0 to 10, so image needs at least 11 entries.
		if (cnt % 8 == 0) n++;
		if (5 <= n && n <= 15) ChangeImage(n - 5);
		// Bumping n past the trigger value keeps each cue from repeating on later ticks of the
		// same stage.
		if (n == 20) { n++; ShowText(0, "Bomb"); }
		if (n == 28) { n++; ShowText(1, "Bomb"); }
		if (n == 36) { n++; ShowText(2, "Bomb"); }
		if (n == 44) { n++; ShowText(3, "Bomb"); }
		if (n == 52) { n++; ShowText(4, "Bell"); }
		if (n == 65) { n++; fw.SendMessage("StartPlay"); }
		if (n == 86) { n++; SoundManager.PlaySound("Tsuzumi"); resultBoard.SendMessage("Show"); HideText(); }
		if (n == 97) { n++; SoundManager.PlaySound("Clap_Long"); }
	}

	public virtual void ChangeImage (int n) {
		sr.sprite = image[n];
	}

	public virtual void ShowText (int n, string snd) {

		text[n].SetActive(true);
		SoundManager.PlaySound(snd);
	}

	public virtual void ShowTextAll () {
		foreach(GameObject go in text) go.SetActive(true);
	}

	public virtual void HideText () {
		foreach(GameObject go in text) go.SetActive(false);
	}
}
