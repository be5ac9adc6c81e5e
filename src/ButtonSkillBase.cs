using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fight button that shows spr_Active or spr_Inactive on imgBtn by isActived.
/// </summary>
public class ButtonSkillBase : ButtonBase
{
	public bool isActived = true;
	public Sprite spr_Active;
	public Sprite spr_Inactive;

	public virtual void Awake()
	{
		ChangeImgButton();
	}

	public virtual void SetEnableBtn(bool isActived)
	{
		this.isActived = isActived;
		ChangeImgButton();
	}

	public void ChangeImgButton()
	{
		imgBtn.overrideSprite = isActived ? spr_Active : spr_Inactive;
	}
}
