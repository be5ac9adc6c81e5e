/*
 * Adds no behaviour of its own: Awake only runs the ButtonSkillBase setup.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonMultiSkill : ButtonSkillBase
{
	public override void Awake()
	{
		base.Awake();
	}
}
