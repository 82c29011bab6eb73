/*
 * Runs the title screen: each OnGUI pass draws the menu, opens external links, switches to the
 * info screen, and starts the "main" scene either from saved progress or after wiping it. When
 * Settings.isSaved is true, left and right arrow buttons flip isShowNewGameButton, so one slot
 * shows either Continue or New Game; without a save only New Game appears. Enabling the object
 * resets that toggle and hides the loading indicator. On every activation after the first, it also
 * shows an interstitial ad.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUITitle : GUIComm
{
	
	[SerializeField]
	private bbButton buttonToGameBB_iOS;
	[SerializeField]
	private bbButton buttonToGameBB_Android;
	[SerializeField]
	private bbTexture textureTitle;
	
	[SerializeField]
	private bbButton buttonInfo;
	[SerializeField]
	private bbButton buttonHowTo;
	[SerializeField]
	private bbButton buttonNewGame;
	[SerializeField]
	private bbButton buttonContinue;
	
	[SerializeField]
	private bbButton buttonL;
	[SerializeField]
	private bbButton buttonR;
	/// <summary>
	/// Which button the shared slot shows when a save exists: false for Continue, true for New
	/// Game.
	/// </summary>
	private bool isShowNewGameButton;
	
	[SerializeField]
	private bbTexture txGameBB;
	
	[SerializeField]
	private GameObject guiInfomation;
	
	//アクティベート時
	public void OnEnable(){
		isShowNewGameButton = false;
		Singleton.HideNowLoading();
		// The flag is read before it is cleared, so the first activation skips the ad and each
		// later one shows it.
		if(!AdManager.isTitleFirstLaunch) AdManager.ShowInterstitial();
		AdManager.isTitleFirstLaunch = false;
	}
	
	//初期化時
	public override void Start(){
		base.Start();
		// The coroutine delays the opening sound by 0.2 seconds instead of playing it directly in
		// Start.
		StartCoroutine(PlayOPSE());
	}
	//遅らせてSE再生
	public IEnumerator PlayOPSE(){
		yield return new WaitForSeconds(0.2f);
		SoundManager.PlaySound("Tsuzumi");
	}
	
	public void Update()
	{
		//back key quit
		if(Application.platform == RuntimePlatform.Android){
			// On Android the back key arrives as Escape; releasing it on this screen quits the
			// app.
			if(Input.GetKeyUp(KeyCode.Escape)) Application.Quit();
		}
	}
	
	public override void OnGUI()
	{
		base.OnGUI();

		GUI.depth = 5;
		GUILayout.BeginArea(new Rect(0, 0, sw, sh));		
		
		//Home button area---------------------------------------
		GUILayout.BeginHorizontal("GrayBack",GUILayout.Height(110));
		GUILayout.BeginVertical ();
		GUILayout.FlexibleSpace();
		if(buttonToGameBB_Android.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.appsURL);
		}
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		//--------------------
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		
		if(buttonHowTo.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.HowToURL);
		}
		if(buttonInfo.Show()){
			SoundManager.PlaySound("Switch");
			guiInfomation.SetActive(true);
			this.gameObject.SetActive(false);
		}
		GUILayout.Space(5);
		
		GUILayout.EndHorizontal();
		//---------------------------------------------
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		textureTitle.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		//---------------------------------------------
		GUILayout.Space(20);
		
		if(Settings.isSaved){
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace();
			//継続ボタン
			ButtonContinue();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}else{
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace();
			ButtonNewGame();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		txGameBB.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		ShowFooter();
		GUILayout.EndArea();
	}
	
	public void ButtonNewGame(){
		ButtonNewGameSub();
	}
	public void ButtonContinue(){
		// Both arrows flip the same toggle, so with only two choices either arrow reaches the
		// other button.
		if(!isShowNewGameButton){
			if(buttonL.Show()){
				SoundManager.PlaySound("Switch");
				isShowNewGameButton = true;
			}
			ButtonContinueSub();
			if(buttonR.Show()){
				SoundManager.PlaySound("Switch");
				isShowNewGameButton = true;
			}
		}else{
			if(buttonL.Show()){
				SoundManager.PlaySound("Switch");
				isShowNewGameButton = false;
			}
			ButtonNewGameSub();
			if(buttonR.Show()){
				SoundManager.PlaySound("Switch");
				isShowNewGameButton = false;
			}
		}
	}
	public void ButtonNewGameSub(){
		// Deleting and then loading Settings discards saved progress before the scene change. The
		// loading indicator shown here is hidden again in OnEnable when this screen is next
		// enabled.
		if(buttonNewGame.Show()){
			SoundManager.PlaySound("Screw");
			Settings.Delete();
			Settings.Load();
			Singleton.ShowNowLoading();
			Application.LoadLevel("main");
		}
	}
	
	public void ButtonContinueSub(){
		if(buttonContinue.Show()){
			SoundManager.PlaySound("Screw");
			// Unlike New Game, the save is kept and only loaded.
			Settings.Load();
			Singleton.ShowNowLoading();
			Application.LoadLevel("main");
		}
	}
	
	/// ボタン用スペース
	public void ButtonContinueDummy(){
		// Reserves vertical space equal to the continue button's texture height, keeping the
		// layout height without drawing the button.
		GUILayout.Space (buttonContinue.GetTexture().height);
	}
}
