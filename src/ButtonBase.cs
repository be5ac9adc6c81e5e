/*
 * Base button component with a button image and an open flag that Open sets.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonBase : BaseGameObject
{
	public bool isOpen;
	public Image imgBtn;
	public virtual void Open()
	{
		this.isOpen = true;
	}
}
