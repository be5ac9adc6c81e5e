/*
 * Base popup. Open and Close toggle the GameObject and isOpened. Yes and No pass the answer to
 * onAnswer when one is set and then close, while Ok only closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBase : BaseGameObject {
	public Text txtInfor;
	public Button btnYes;
	public Button btnNo;
	public Button btnOk;
	public bool isOpened;

	public OnAnswer onAnswer;
	public bool isSuccess;
	public delegate void OnAnswer(bool isYes);
	public virtual void OnClickYes() {
		if(onAnswer != null) {
			onAnswer (true);
		}
		Close ();
	}

	public virtual void OnClickNo() {
		if(onAnswer != null) {
			onAnswer (false);
		}
		Close ();
	}

	public virtual void OnClickOk() {
		Close ();
	}

	public virtual void Close() {
		isOpened = false;
		gameObject.SetActive (false);
	}

	public virtual void Open(){
		gameObject.SetActive (true);

		isOpened = true;
	}
}
