/*
 * Same two-frame switching as PartsManager but with no saved progress: frame1 and frame2 swap on
 * button messages, and Back hands control to callBackObj.
 */
using UnityEngine;

[System.Serializable]
public class SubManager : MonoBehaviour
{
	[SerializeField]
	private GameObject callBackObj;
	
	private GameObject frame1;
	private GameObject frame2;
	
	public void Awake()
	{
		if(!callBackObj) Debug.LogError("PartsManager Init Error.");
		if(!this.gameObject.activeInHierarchy) Debug.LogError(this.gameObject.name+" is inactive.");
		frame1 = this.transform.FindChild("frame1").gameObject;
		frame2 = this.transform.FindChild("frame2").gameObject;
		// Both frames start hidden until Show is called.
		Hide();
	}
	
	public void Show()
	{
		frame1.SetActive(true);
		frame2.SetActive(false);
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
	
	public void OnFrame1Button1Click()
	{
		SoundManager.PlaySound("FutaOpen");
		frame1.SetActive(false);
		frame2.SetActive(true);
	}

	/// <summary>
	/// Same switch as OnFrame1Button1Click, but without a sound.
	/// </summary>
	public void OnFrame1Button1ClickNoSound()
	{
		frame1.SetActive(false);
		frame2.SetActive(true);
	}
	
	public void OnFrame2ButtonCloseClick()
	{
		SoundManager.PlaySound("FutaOpen");
		frame2.SetActive(false);
		frame1.SetActive(true);
	}
	
	/// <summary>
	/// Switches back to frame1 without a sound, the same result as OnFrame2ButtonCloseClick.
	/// </summary>
	public void OnFrame2Button1ClickNoSound()
	{
		frame1.SetActive(true);
		frame2.SetActive(false);
	}
}
