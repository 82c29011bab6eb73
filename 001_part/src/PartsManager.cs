/*
 * Controls one part screen with two child frames: frame1 shows the part with its covers and
 * screws, and frame2 is the opened view where screws are removed one at a time. Progress is read
 * from and written to Settings.data under the key nm. The cover and screw arrays are indexed the
 * same way as Screw_isDetached. Back sends "Show" to callBackObj.
 */
using UnityEngine;

[System.Serializable]
public class PartsManager : MonoBehaviour, IPartsManager
{
	[SerializeField]
	public string nm;
	[SerializeField]
	private GameObject[] objDetach;
	[SerializeField]
	private GameObject callBackObj;
	
	private GameObject frame1;
	private GameObject frame2;
	
	[SerializeField]
	private GameObject[] cover;
	[SerializeField]
	private GameObject[] screw;
	
	public string GetName(){
		return nm;
	}
	
	public void Awake()
	{
		if(nm == string.Empty||!callBackObj) Debug.LogError("PartsManager Init Error.");
		if(!this.gameObject.activeInHierarchy) Debug.LogError(this.gameObject.name+" is inactive.");
		if(cover.Length != screw.Length) Debug.LogError("Screw And Cover num is mismatch.");
		frame1 = this.transform.FindChild("frame1").gameObject;
		frame2 = this.transform.FindChild("frame2").gameObject;
		Hide();
	}
	
	public void Show()
	{
		frame1.SetActive(true);
		frame2.SetActive(false);
		
		// For each index: if the part is not cleared, the cover shows and the screw hides. Once
		// cleared, the cover hides and the screw shows unless that index is already detached.
		for(int i = 0; i < cover.Length; i++){
			cover[i].SetActive(true);
			screw[i].SetActive(true);
			if(Settings.data[nm].isCleared){
				cover[i].SetActive(false);
				if(Settings.data[nm].Screw_isDetached[i]) screw[i].SetActive(false);
			}else{
				screw[i].SetActive(false);
			}
		}
	}
	
	public void Hide()
	{
		frame1.SetActive(false);
		frame2.SetActive(false);
	}
	
	public void OnFrame1ButtonBackClick()
	{
		Hide();
		callBackObj.SendMessage("Show");
	}
	
	public bool IsScrewDetached()
	{
		bool flag = true;
		// No screws counts as not detached; otherwise every index must be true, so a single false
		// entry makes the result false.
		if(screw.Length == 0){
			flag = false;
		}else{
			for(int i = 0; i < screw.Length; i++){
				if(!Settings.data[nm].Screw_isDetached[i]) flag = false;
			}
		}
		return flag;
	}
	
	public void OnFrame1Button1Click()
	{
		if(!Settings.data[nm].isDetached){
			// With all screws out, the part detaches only when objDetach has entries; otherwise
			// the tap opens frame2.
			if(IsScrewDetached()){
				if(objDetach.Length > 0){
					SoundManager.PlaySound("Detach");
					Settings.data[nm].isDetached = true;
					Settings.Save();
					foreach(GameObject go in objDetach){
						go.SetActive(false);
					}
				}
			}else{
				SoundManager.PlaySound("FutaOpen");
				frame1.SetActive(false);
				frame2.SetActive(true);
			}
		}
	}
	
	public void OnFrame2ButtonCloseClick()
	{
		SoundManager.PlaySound("FutaOpen");
		frame2.SetActive(false);
		frame1.SetActive(true);
	}
	
	public void OnFrame2ScrewClick (string _n)
	{
		// The index arrives as a string because SendMessage passes callVariable, so "2" marks
		// screw 2; a non-numeric value makes int.Parse throw.
		int n = int.Parse(_n);
		Settings.data[nm].Screw_isDetached[n] = true;
		SoundManager.PlaySound("Screw");
		screw[n].SetActive(false);
	}
	
	public void PanelCleared()
	{
		for(int i = 0; i < screw.Length; i++){
			cover[i].SetActive(false);
			screw[i].SetActive(true);
		}		
	}
}
