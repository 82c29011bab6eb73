/*
 * Game screen menu. On enable it hides the loading indicator. Each frame it draws a 110-pixel
 * header holding the title image and a home button, then the base footer at the bottom. The home
 * button and the Android back key both show the loading indicator and then load the title scene.
 */
using UnityEngine;

[System.Serializable]
public class GUIGame : GUIComm {

	[SerializeField]
	private bbTexture textureTitle; // アプリ（プラチナドライブ）名の表示に使うテクスチャ
	[SerializeField]
	private bbButton buttonHome; // ホームボタン 各クイズから戻ってくるボタン
	[SerializeField]
	private bbButton buttonQ; // 問題解説
	
	// ゲーム起動時の処理
	public virtual new void OnEnable() { Singleton.HideNowLoading(); }
	
	public virtual new void Update() {
		// Android用の戻る処理
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				// The indicator is shown before the load so it stays visible while the scene
				// changes.
				Singleton.ShowNowLoading();
				Application.LoadLevel("title");
			}
		}
	}
	
	public virtual new void OnGUI() {
		base.OnGUI();
		
		GUI.depth = 5;
		
		// メニュー
		GUILayout.BeginArea(new Rect(0, 0, sw, sh));
		
		// ヘッダ&ホームボタン
		GUILayout.BeginHorizontal("GrayBack", GUILayout.Height(110));
		GUILayout.Space(5);
		// アプリ名およびホーム
		textureTitle.Show(); // アプリ名
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		if (buttonHome.Show()) {
			SoundManager.PlaySound("Switch");
			Singleton.ShowNowLoading();
			Application.LoadLevel("title");
		}
		
		GUILayout.Space(10);
		
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		// This flexible space pushes the footer to the bottom of the full-screen area.
		GUILayout.FlexibleSpace();
	
		ShowFooter();
		GUILayout.EndArea();
	}
}
