/*
 * Top-level manager for the dismantling flow. It reopens the frame stored in Settings.idxOManager
 * and moves that index forward as parts come off, saving after each step. Where a step is not yet
 * possible, it hides its frames and sends Show to the manager found by name, so the target object
 * must be active for GameObject.Find to locate it.
 */
using UnityEngine;

[System.Serializable]
public class OManager : ManagerComm {
	
	/// <summary>
	/// Set on the first Show, so that for the life of this instance the complaint board pops up at
	/// most once.
	/// </summary>
	private bool isShownComplainBoard; // 苦情ボードがヴァンヴァン鳴らす否か
	[SerializeField]
	private GameObject boardComplain; // 苦情ボード
	
	public virtual new void Awake() {
		isShownComplainBoard = false;
		Show();
	}
	
	public virtual void Show () {
		ChangeFrame(Settings.idxOManager);
		// The board appears only when nothing has been saved yet and only on the first Show call.
		if (!isShownComplainBoard && !Settings.isSaved) {
			isShownComplainBoard = true;
			boardComplain.SetActive(true);
		} else {
			boardComplain.SetActive(false);
		}
	}
	
	public virtual void Hide () {
		foreach(GameObject f in frames) {
			f.SetActive(false);
		}
	}
	
	public virtual void OnBordComplainCloseClick() {
		boardComplain.SetActive(false);
	}
	
	public virtual void OnFrame1Button1Click() {
		// フタ
		if (Settings.data["Futa"].isCleared) {
			SoundManager.PlaySound("Detach");
			Settings.data["Futa"].isDetached = true;
			Settings.idxOManager = 1;
			Settings.Save();
			ChangeFrame(1);
		} else {
			Hide();
			GameObject.Find("FutaManager").gameObject.SendMessage("Show");
		}
	}
	
	public virtual void OnFrame2ButtonClick(string nm) {
		// ABCDE 全て外れていれば次のフレームへ、そうでなければ該当マネージャを表示
		if (Settings.data["A"].isDetached && Settings.data["B"].isDetached && Settings.data["C"].isDetached && Settings.data["D"].isDetached && Settings.data["E"].isDetached) {
			SoundManager.PlaySound("Detach");
			Settings.idxOManager = 2;
			Settings.Save();
			ChangeFrame(2);
		} else {
			Hide();
			GameObject.Find(nm + "Manager").gameObject.SendMessage("Show");
		}
	}
	
	public virtual void OnFrame3Button1Click() {
		// bomb
		Hide();
		GameObject.Find("BombManager").gameObject.SendMessage("Show");
	}
	
	public virtual void OnSubButtonClick(string n) { // サブシーンゲームコントローラ　エレキーター
		Hide();
		// For example, n = "3" sends Show to the object named "Osub3".
		GameObject.Find("Osub" + n).gameObject.SendMessage("Show");
	}
}
