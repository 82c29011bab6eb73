/*
 * Result board shown after a clear. The mode field chooses what OnGUI draws: 0 draws nothing, 1
 * draws the board and 2 draws only a button that reopens it. Closing and reopening the board also
 * sends ShowTextAll or HideText to the ending object. The board shows the clear number, the
 * explosion count and share buttons. Each share button opens a browser URL built from the escaped
 * text of GetSnsString.
 */
using UnityEngine;

[System.Serializable]
public class GUIResultBoard : GUIComm {
	
	[SerializeField]
	private bbButton buttonTweet;
	[SerializeField]
	private bbButton buttonFacebook;
	[SerializeField]
	private bbButton buttonLINE;
	[SerializeField]
	private bbButton buttonClose;
		
	[SerializeField]
	private bbButton buttonResultBoard;
	
	/// <summary>
	/// 0 draws nothing, 1 draws the full board and 2 draws only the reopen button; only OnEnable,
	/// Show and the two buttons change it.
	/// </summary>
	private int mode;
	private string buf;
	[SerializeField]
	private GameObject ed; // エンディング親オブジェクト
	[SerializeField]
	private int no; // クリアNo
	
	/// <summary>
	/// OnEnable resets no to -999, so SetNo must be called after the object is enabled or the
	/// number is lost.
	/// </summary>
	public virtual void SetNo(int _no) { no = _no; }
	
	public virtual new void OnEnable() {
		mode = 0;
		// クリア回数表示のため、便宜上-999に初期化
		no = -999;		
	}
	
	public virtual new void Start() {
		base.Start();
	}
	
	/// <summary>
	/// Until this is called after enabling, OnGUI draws nothing because mode is 0.
	/// </summary>
	public virtual void Show() {
		mode = 1;
	}
	
	public virtual new void OnGUI() {
		base.OnGUI();
		GUI.depth = 5;
		
		// ボード表示モード
		if (mode == 1) {
			GUILayout.BeginArea(new Rect((sw - bbw) / 2, bbtop, bbw, bbh), string.Empty, "Board");
			
			GUILayout.Space(50);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (buttonClose.Show()) {
				SoundManager.PlaySound("Switch");
				// Switching to mode 2 replaces the board with the single reopen button on the next
				// GUI pass.
				mode = 2;
				
				// エンディングに表示テキスト送信
				this.ed.SendMessage("ShowTextAll");
			}
			GUILayout.Space(50);
			GUILayout.EndHorizontal();
			
			GUILayout.Space(40);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			buf = "Congratulations!";
			if (Singleton.lang == "ja") buf = "おめでとうございます!";
			GUILayout.Label(buf, "ResultBoardText1_" + Singleton.lang);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			buf = "You completed dismantlement.";
			if (Singleton.lang == "ja") buf = Settings.appName + "を解体完了です";
			GUILayout.Label(buf, "ResultBoardText2_" + Singleton.lang);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			// クリア回数表示メッセージ
			if (no != -999) {
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				buf = "Clear no. : " + no;
				if (Singleton.lang == "ja") buf = "クリアNo.：" + no;
				GUILayout.Label(buf, "ResultBoardText3_" + Singleton.lang);
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			buf = "Explosion : " + Settings.bombNum;
			if (Singleton.lang == "ja") buf = "爆発：" + Settings.bombNum + "回";
			GUILayout.Label(buf, "ResultBoardText3_" + Singleton.lang);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.Space(30);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (buttonTweet.Show()) {
				SoundManager.PlaySound("Switch");
				CallTwitter();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (buttonFacebook.Show()) {
				SoundManager.PlaySound("Switch");
				CallFacebook();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (buttonLINE.Show()) {
				SoundManager.PlaySound("Switch");
				CallLine();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.EndArea();
			
		// ボード非表示モード
		} else if (mode == 2) {
			GUILayout.BeginArea(new Rect(0, 0, sw, sh));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (buttonResultBoard.Show()) {
				SoundManager.PlaySound("Switch");
				mode = 1;
				
				// エンディングに非表示テキスト送信
				this.ed.SendMessage("HideText");
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			// A 110-pixel bottom margin keeps the reopen button above the bottom edge of the
			// screen.
			GUILayout.Space(110);
			GUILayout.EndArea();
		}
	}
	
	// Twitter呼び出し ボタン
	public virtual void OnButtonTweetClick() { CallTwitter(); }
	// Facebook呼び出し ボタン
	public virtual void OnButtonFBClick() { CallFacebook(); }
	
	// Twitter呼び出し
	public virtual void CallTwitter() {
		// GetSnsString is already URL-escaped, so the hashtag is escaped separately before it is
		// appended, keeping the whole string escaped.
		string str = GetSnsString();
		if (Singleton.lang == "ja") str += WWW.EscapeURL(" #解体_" + Settings.appName);
		else str += WWW.EscapeURL(" #Dismantlement_" + Settings.appName);
		CallTwitter(str);
	}
	
	// Facebook呼び出し
	public virtual void CallFacebook() { CallFacebook(GetSnsString()); }
	public virtual void CallLine() { CallLine(GetSnsString()); }
	
	// Twitter呼び出しにかまして欲しい機能要件たち
	public virtual void CallTwitter(string str) {
		// str must already be escaped, because it is placed straight into the query string.
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + str + "&url=" + GetGameBBURL() + "&via=zenberex");
	}
	
	// Facebook呼び出しにかまして欲しい機能要件たち
	public virtual void CallFacebook(string str) {
		Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=" + GetGameBBURL());
	}
	
	// LINE呼び出しにかまして欲しい機能要件たち
	public virtual void CallLine(string str) {
		Application.OpenURL("http://line.naver.jp/R/msg/text/?" + str + "%20" + GetGameBBURL());
	}
	
	// ゲームタイトルなど呼び出しテキスト取得
	public virtual string GetSnsString(){
		// Builds the message in plain text first and escapes it once at the end.
		string ret_str = string.Empty;
		string dev_platform = string.Empty;
		string str_no_num = string.Empty;
		// On any other platform the prefix stays empty and the message starts directly with the
		// app wording.
		if (Application.platform == RuntimePlatform.IPhonePlayer) dev_platform = "iPhone";
		else if (Application.platform == RuntimePlatform.Android) dev_platform = "Android";
		// For example, no = 12 gives "No.12", while -999 leaves the suffix empty.
		if (no != -999) str_no_num = "No." + no;
		if (Singleton.lang == "ja") {
			ret_str = dev_platform +"アプリ【解体 " + Settings.appName + "編】を解体完了!! 爆発回数：" + Settings.bombNum + "回 " + str_no_num;
		} else {
			// For example, on Android with bombNum 3 and no 12 this gives "AndroidAPP
			// DISMANTLEMENT <appName> COMPLETED!! Bomb : 3times No.12" before escaping.
			ret_str = dev_platform +"APP DISMANTLEMENT " + Settings.appName + " COMPLETED!! Bomb : " + Settings.bombNum + "times " + str_no_num;
		}
		return WWW.EscapeURL(ret_str);
	}
	/// <summary>
	/// The home URL is escaped so that it can be passed as a single query value.
	/// </summary>
	public virtual string GetGameBBURL() { return WWW.EscapeURL(Settings.homeURL); }
}
