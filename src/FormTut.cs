/*
 * Tutorial overlay chosen by idTut. In battle, where UIManager.instance is null, 0 shows the
 * transform button and marks tutorial_trans, and 1 hides it and shows the heroes button. In the
 * menu, 2 blocks shop raycasts and shows the scroll hand and click button. OnNextTransform then
 * scrolls the shop to index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormTut : FormBase {
	public ButtonTransform btnTransform;
	public GameObject btnHeroes;
	public GameObject btnUnlock;
	public GameObject img_Che;
	public GameObject hand_Scroll;
	public Button btnClick;
	public int idTut;
	public override void Open() {
		if (UIManager.instance == null) {
			btnTransform.ChangeImgButton();
			if (idTut == 0) {
				btnTransform.gameObject.SetActive (true);
				PlayerPrefs.SetInt ("tutorial_trans", 1);
			}
			if (idTut == 1) {
				btnTransform.gameObject.SetActive (false);
				btnHeroes.SetActive (true);
			}
		} else {
			if (idTut == 2) {
				UIManager.instance.formShop.cgForm.blocksRaycasts = false;
				img_Che.SetActive (false);
				hand_Scroll.SetActive (true);
				btnClick.gameObject.SetActive (true);
			}
		}
		base.Open();
	}

	public void OnNextTransform() {
		UIManager.instance.formShop.scroll.GoToIndex (2);
		img_Che.SetActive (true);
		btnUnlock.SetActive (true);
		hand_Scroll.SetActive (false);
	}

	public void SetPositionBtnTransform() {
		// Only screen index 6 moves the transform button; every other index keeps its layout.
		if (SetAspectRatio.current.indexScreen == 6) {
			btnTransform.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (61f, 70f, 0);
		}
	}
	public override void Close() {
		base.Close();
		if (img_Che != null) {
			img_Che.SetActive (false);
		}
	}
}
