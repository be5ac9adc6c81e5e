/*
 * Shows a transformation purchase. The sprite is picked by hero (1 Goku, 2 Vegeta) at index
 * levelTransform minus 1, so levelTransform must be at least 1. Open resets alpha to 1 after the
 * previous fade-out, moves the GEAnims in and plays UI sound 7.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Core.Model;
public class PopupBuyHeroes : PopupBase {
	
	public Text txt_Transform;
	public Image imgTrans;

	public FormShopHeroes formShopheroes;
	public SScrollViewCell ssCell;
	public Sprite[] lstSprGoku;

	public List<GEAnim> LstGeAnims;
	public CanvasGroup cgForm;
	public override void Open() {
		cgForm.alpha = 1;
		if (ConfigManager.instance.IndexHero == 1) {
			imgTrans.overrideSprite = lstSprGoku [formShopheroes.levelTransform - 1];
		} else if(ConfigManager.instance.IndexHero == 2) {
			imgTrans.overrideSprite = ssCell.lstSpriVegeta [formShopheroes.levelTransform - 1];
		}
		txt_Transform.text = formShopheroes.levelTransform.ToString();
		for(int i=0; i<LstGeAnims.Count; i++) {
			LstGeAnims [i].MoveIn (eGUIMove.SelfAndChildren);
		}
		Singleton<SoundOnMenu>.Instance.PlaySound (Singleton<SoundOnMenu>.Instance.lstSoundUI [7]);
		base.Open();
	}

	/// <summary>
	/// Declared without override, so a call through a PopupBase reference runs the base OnClickOk,
	/// which closes at once. This version fades cgForm over 0.3 s and closes when the fade
	/// completes.
	/// </summary>
	public void OnClickOk() {
		for (int i = 0; i < LstGeAnims.Count; i++) {
			LstGeAnims [i].MoveOut (eGUIMove.SelfAndChildren);
		}
		UIManager.instance.PlaySoundClick();
		cgForm.DOFade (0, 0.3f).SetEase (Ease.Linear).OnComplete (Close);
	}

	public override void Close () {
		base.Close ();
	}
}
