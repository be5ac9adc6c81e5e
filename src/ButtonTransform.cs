/*
 * Skill button marked active in Awake only when ConfigManager.LvChar exceeds zero, before base
 * setup.
 */
using Core.Model;
using UnityEngine;
using UnityEngine.UI;
public class ButtonTransform : ButtonSkillBase
{
	public override void Awake()
	{
		this.isActived = (ConfigManager.instance.LvChar > 0);
		base.Awake();
	}
	public override void SetEnableBtn(bool isActived)
	{
		base.SetEnableBtn(isActived);
	}
}
