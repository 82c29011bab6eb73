/*
 * Drives a four-dial code lock. Awake reads the part name from the parent's IPartsManager and sets
 * up each child text0 to text3 with a material and a tile grid. Up and down clicks change a digit
 * in Settings.data[nm].num, wrapping within the dial's inum values, redraw it and check the
 * answer. A correct code marks the part cleared, saves, and sends PanelCleared to the parent;
 * after that, clicks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class PanelManager : MonoBehaviour {
	
	[SerializeField]
	protected GameObject parentObject;
	protected string nm; // parentObjectから取得する名前
	[SerializeField]
	private eInput inputKind;
	[SerializeField]
	protected int[] ans; // 正解
	[SerializeField]
	public InputPanelData[] inputPaneldata;
	[SerializeField]
	public InputPanelData alphaInput; // 入力メーター系設定AlphaInput
	[SerializeField]
	public InputPanelData numInput; // 入力メーター系設定NumInput
	
	private GameObject[] text;
	
	public virtual new void Awake() {
		
		if (!parentObject) { Debug.Log("Parent Object Setting Error!!"); }
		nm = parentObject.GetComponent<IPartsManager>().GetName();
		
		switch (inputKind) {
			case eInput.AlphaInput:
				// All four slots get the same alphaInput object, because InputPanelData is a
				// class; OrginalInput keeps the four entries set in the inspector.
				for (int i = 0; i < 4; i++) inputPaneldata[i] = alphaInput;
				break;
			case eInput.NumberInput:
				for (int i = 0; i < 4; i++) inputPaneldata[i] = numInput;
				break;
			case eInput.OrginalInput:
				break;
		}
		// Each child textN needs a Renderer and a pInput component, and inputPaneldata needs at
		// least four entries.
		text = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			text[i] = transform.FindChild("text" + i).gameObject;
			text[i].GetComponent<Renderer>().material = inputPaneldata[i].img;
			text[i].GetComponent<pInput>().SetUVTile(inputPaneldata[i].x, inputPaneldata[i].y);
		}
	}
	
	public virtual new void OnEnable() {
		for (int i = 0; i < 4; i++) SetText(i);
	}
	
	// クイズキー解答チェック
	public virtual void CheckAnswer() { // 正解しているか
		// Only an exact match on all four digits clears the part; there is no partial credit.
		if (Settings.data[nm].num[0] == ans[0] && Settings.data[nm].num[1] == ans[1] && Settings.data[nm].num[2] == ans[2] && Settings.data[nm].num[3] == ans[3]){
			Settings.data[nm].isCleared = true;
			Settings.Save();
			SoundManager.PlaySound("KeyOpen");
			parentObject.SendMessage("PanelCleared");
		}
	}
	
	public virtual void SetText(int i) { // 表示文字のセット
		text[i].SendMessage("SetText", Settings.data[nm].num[i]);
	}
	
	// Change OnUpClick Down
	
	public virtual void OnUpClick(string _i) { 
		int i = int.Parse(_i);
		
		// クリアしていない
		if (!Settings.data[nm].isCleared) {
			SoundManager.PlaySound("Switch");
			// Wraps upward: with inum 10, a digit of 9 becomes 0.
			if (Settings.data[nm].num[i] == (inputPaneldata[i].inum - 1)) Settings.data[nm].num[i] = 0;
			else Settings.data[nm].num[i]++;
			SetText(i);
			CheckAnswer();
		}
	}
	
	public virtual void OnDownClick(string _i) {
		int i = int.Parse(_i);
		
		// クリアしていない
		if (!Settings.data[nm].isCleared) {
			SoundManager.PlaySound("Switch");
			// Wraps downward: with inum 10, a digit of 0 becomes 9.
			if (Settings.data[nm].num[i] == 0) Settings.data[nm].num[i] = (inputPaneldata[i].inum - 1);
			else Settings.data[nm].num[i]--;
			SetText(i);
			CheckAnswer();
		}
	}
}
