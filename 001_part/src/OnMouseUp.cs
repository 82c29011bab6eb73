/*
 * Turns a mouse press on this object's collider into a SendMessage call. The target is the
 * grandparent, the parent, or an Inspector-chosen object, depending on kind. The method called is
 * callFunction, optionally with callVariable as a string argument.
 */
using UnityEngine;

[System.Serializable]
public enum eOnMouseUpKind {
	ParentParent,
	Parent,
	Option,
}

[System.Serializable]
public class OnMouseUp : MonoBehaviour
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
	//---------------------------------
	
	public void Start(){
		isPressed = false;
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
	
	public void OnMouseDown()
	{
		if(!isPressed){
			// The flag is raised and cleared within the same call, so each press dispatches once.
			isPressed = true;
			if(!string.IsNullOrEmpty(callFunction)){
				if(!useVariable){
					callObject.SendMessage(callFunction);
				}else{
					callObject.SendMessage(callFunction,callVariable);
				}
			}else{
				// With no callFunction set, the parent gets a name-derived message; an object
				// named Back sends OnBackClick.
				this.gameObject.transform.parent.SendMessage("On"+this.gameObject.name+"Click");
			}
		}
		isPressed = false;
	}
}
