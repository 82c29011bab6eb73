/*
 * Draws a centred board with a close button at its top right and a complaint image below it.
 * Closing plays a sound and deactivates this object, so the board is no longer drawn.
 */
using UnityEngine;

[System.Serializable]
public class GUIComplain : GUIComm {
	
	[SerializeField]
	private bbButton buttonClose; // クローズ
	[SerializeField]
	private bbTexture textureComplain; // 苦情！
	
	public virtual new void OnGUI() {
		base.OnGUI();
		
		GUI.depth = 5;
		GUILayout.BeginArea(new Rect((sw - bbw) / 2, bbtop, bbw, bbh), string.Empty, "Board");
		GUILayout.Space(50);
		
		GUILayout.BeginHorizontal();
		// Flexible space before the button pushes it to the right edge, leaving a 50-pixel margin.
		GUILayout.FlexibleSpace();
		if (buttonClose.Show()) {
			SoundManager.PlaySound("Switch");
			gameObject.SetActive(false);
		}
		GUILayout.Space(50);
		GUILayout.EndHorizontal();
		
		GUILayout.Space(30);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		textureComplain.Show();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
				
		GUILayout.FlexibleSpace();
		
		GUILayout.EndArea();
	}
}
