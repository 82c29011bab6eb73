/*
 * Plays a lighting sequence: a button picks a comma-separated route of 1-based indexes into soys,
 * and every 15 fixed steps the objects are all hidden and the next one in the route is shown.
 * Clicks are ignored while a sequence runs, and enabling the object resets it.
 */
using UnityEngine;

[System.Serializable]
public class OSub3_Soys : MonoBehaviour {

	[SerializeField]
	private GameObject[] soys; // そーすちゃん
	
	private int cnt;
	private bool isStart; // スタート否
	
	private int idx; // soys配列の要素を参照するためのインデックス
	[SerializeField]
	private string[] routes; // 表示順テーブル カンマ区切りの番号列
	private string[] route;
	
	public virtual new void OnEnable() { Init(); }
	
	public virtual void Init() {
		cnt = 0;
		isStart = false;
		idx = 0;
		HideSoys(); // そーすちゃん表示部分だけ切り出し
	}
	
	//いちいち書くのめんどくさくなったので切り出し
	public virtual void HideSoys() {
		foreach(GameObject s in soys) {
			s.SetActive(false);
		}
	}
	
	public virtual new void FixedUpdate() {
		if (isStart) { 
			if (cnt % 15 == 0) {
				HideSoys();
				if (idx < route.Length) { // idxが出力順にも　要素うちのgameObj参照時にも使うので注意
					// For example, route "3,1,2" shows soys[2] at step 0, soys[0] at step 15 and
					// soys[1] at step 30, then hides all and stops at step 45.
					soys[int.Parse(route[idx]) - 1].SetActive(true);
					idx++;
				} else if (idx == route.Length) {
					isStart = false;
				}
			}
	
			cnt++;
		}
	}
	
	public virtual void OnSoysButtonClick(string n) {
		if (isStart == false) {
			Init();
			SoundManager.PlaySound("Pi");
			// n is a 1-based index into routes.
			route = routes[int.Parse(n) - 1].Split(","[0]);
			isStart = true; // スタート
		}
	}
}
