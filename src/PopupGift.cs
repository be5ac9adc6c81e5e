/*
 * Gift popup. Open plays UI sound 8. A non-daily gift uses title 0 and fills the three-gift panel
 * in the order coins, beans, KC. A daily gift only swaps to title 1. Close plays the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Model;
public class PopupGift : PopupBase {
	public bool isGiftDaily;
	public int countGift;
	public Image img_title;
	public GameObject lstGift_3;
	public Text[] lstTextGift;
	public Image[] lstImgGift;
	public Sprite[] lstSprTitle;

	public int giftCoins;
	public int giftKC;
	public int giftBeans;
	public override void Open() {
		base.Open ();
		Singleton<SoundOnMenu>.Instance.PlaySound (Singleton<SoundOnMenu>.Instance.lstSoundUI[8]);
		if (!isGiftDaily) {
			img_title.overrideSprite = lstSprTitle [0];
			lstGift_3.SetActive (true);
			lstTextGift [0].text = "+" + giftCoins;
			lstTextGift [1].text = "+" + giftBeans;
			lstTextGift [2].text = "+" + giftKC;
		} else {
			img_title.overrideSprite = lstSprTitle [1];
		}
	}
	public override void Close() {
		UIManager.instance.PlaySoundClick ();
		base.Close();
	}
}
