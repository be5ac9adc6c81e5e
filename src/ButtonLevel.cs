/*
 * Level button: Open activates every imgCount image, then sets the base open flag.
 */
using Core.Model;
using UnityEngine;
using UnityEngine.UI;
public class ButtonLevel : ButtonBase
{
	public Image[] imgCount;
	public int idbtn;
	public override void Open()
	{
		foreach (Image current in imgCount)
		{
			current.gameObject.SetActive(true);
		}
		base.Open();
	}
}
