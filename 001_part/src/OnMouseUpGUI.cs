/*
 * Same dispatch as OnMouseUp, but as a pressable button: pressing scales it to 1.05, and releasing
 * restores scale 1 and sends the message. Awake also leaves only one label object active: the
 * Japanese one when Singleton.lang is "ja", otherwise the English one.
 */
using UnityEngine;

[System.Serializable]
public class OnMouseUpGUI : MonoBehaviour
{
	private bool isPressed;
	
	//Editor---------------------------------
	[SerializeField]
	private eOnMouseUpKind kind = eOnMouseUpKind.ParentParent;
	//Option
	[SerializeField]
	private GameObject callObject;
	[SerializeField]
	private string callFunction;
	[SerializeField]
	private bool useVariable;
	[SerializeField]
	private string callVariable;
	[SerializeField]
	private GameObject txEn;
	[SerializeField]
	private GameObject txEn_p;
	[SerializeField]
	private GameObject txJa;
	[SerializeField]
	private GameObject txJa_p;
	//---------------------------------
	
	private GameObject tx;
	private GameObject tx_p;
	
	public void Awake(){
		isPressed = false;
		// Both labels are hidden first so that only the chosen one stays active.
		txJa.SetActive(false);
		txEn.SetActive(false);
		tx = txEn;
		if(Singleton.lang == "ja") tx = txJa;
		tx.SetActive(true);
		switch(kind){
		case eOnMouseUpKind.ParentParent:
			callObject = this.transform.parent.transform.parent.gameObject;
			break;
		case eOnMouseUpKind.Parent:
			callObject = this.transform.parent.gameObject;
			break;
		case eOnMouseUpKind.Option:
			if(!callObject) Debug.Log("Error!! Button CallObject not set.");
			break;
		}
	}
	
	public void OnEnable()
	{
		// Resetting scale on enable keeps a button that was disabled while pressed from
		// reappearing enlarged.
		this.gameObject.transform.localScale = new Vector3(1, 1, 1);
	}
	
	public void OnMouseDown()
	{
		if(!isPressed){
			isPressed = true;
			this.gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
		}
	}
	
	public void OnMouseUp()
	{
		// Dispatch only happens if this object received the press first, and the flag is cleared
		// afterwards.
		if(isPressed){
			this.gameObject.transform.localScale = new Vector3(1, 1, 1);
			if(!string.IsNullOrEmpty(callFunction)){
				if(!useVariable){
					callObject.SendMessage(callFunction);
				}else{
					callObject.SendMessage(callFunction,callVariable);
				}
			}else{
				this.gameObject.transform.parent.SendMessage("On"+this.gameObject.name+"Click");
			}
			isPressed = false;
		}
	}
}
