/*
 * Draws the info screen with Unity's GUILayout: a top bar with a back button, a centred credit
 * image, a row of buttons that open URLs from Settings, a second image with one more link button,
 * and then the base class footer. It works with GUITitle by swapping which GameObject is active.
 * Back re-enables guiTitle and disables this object, so only one of the two screens draws at a
 * time.
 */
using UnityEngine;

[System.Serializable]
public class GUIInfomation : GUIComm
{
	
	[SerializeField]
	private bbButton buttonBack;
	//Credit Texture
	[SerializeField]
	private bbTexture textureCredit;
	
	[SerializeField]
	private bbTexture textureGameBB;
	[SerializeField]
	private bbButton buttonHome;
	[SerializeField]
	private bbButton buttonTwitter;
	[SerializeField]
	private bbButton buttonFacebook;
	
	[SerializeField]
	private bbTexture textureWwl;
	
	[SerializeField]
	private GameObject guiTitle;
	
	public override void Start(){
		base.Start();
		// Hides itself once Start runs, so the screen stays hidden until the title screen's info
		// button activates it.
		this.gameObject.SetActive(false);
	}
	
	public override void OnGUI()
	{
		base.OnGUI();
		
		// GUI.depth orders this script's OnGUI against other scripts' OnGUI; lower values draw on
		// top.
		GUI.depth = 5;
		// The area spans the full size held in the base class's sw and sh. Every Begin call below
		// must be matched by its End in the same pass, or GUILayout reports a mismatch.
		GUILayout.BeginArea(new Rect(0, 0, sw, sh));
		
		//Back button area---------------------------------------
		GUILayout.BeginHorizontal("GrayBack",GUILayout.Height(110));
		GUILayout.Space(5);
		GUILayout.BeginVertical ();
		
		GUILayout.FlexibleSpace();
		// Show returning true is taken as a click: the sound plays, then this panel is disabled
		// before the title panel is enabled.
		if(buttonBack.Show()){
			SoundManager.PlaySound("Switch");
			this.gameObject.SetActive(false);
			guiTitle.SetActive(true);
		}
		GUILayout.Space(10);
		
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		textureCredit.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(40);
		
		//----------------------------------------------
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		textureGameBB.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		if(buttonHome.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.pcURL);
		}
		if(buttonTwitter.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.twitterURL);
		}
		if(buttonFacebook.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.facebookURL);
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(70);
		
		//----------------------------------------------
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		textureWwl.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal ();
		GUILayout.FlexibleSpace();
		if(buttonHome.Show()){
			SoundManager.PlaySound("Switch");
			Application.OpenURL(Settings.wwlURL);
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();		
		GUILayout.FlexibleSpace();
		
		ShowFooter();
		GUILayout.EndArea();
	}
}
