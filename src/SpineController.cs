/*
 * Exposes Spine animation names as inspector strings picked through the SpineAnimation attribute.
 * The static instance is set only in Start, so it is null before then, and with several components
 * the last Start wins.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
public class SpineController : MonoBehaviour {
	public static SpineController instance;

	[SpineAnimation]
	public string idle;

	[SpineAnimation]
	public string tuSkillKame;

	[SpineAnimation]
	public string skillKame;

	[SpineAnimation]
	public string skill2;

	[SpineAnimation]
	public string skill3;

	[SpineAnimation]
	public string skillMelee_1;
	[SpineAnimation]
	public string skillMelee_2;
	[SpineAnimation]
	public string skillMelee_3;

	[SpineAnimation]
	public string transform;

	[SpineAnimation]
	public string block;

	[SpineAnimation]
	public string tuSkill4;

	[SpineAnimation]
	public string skill4;

	[SpineAnimation]
	public string skillMore;

	void Start () {
		instance = this;
	}
}
