/*
 * Sets GameView's isChangeMap while the form is open and clears it on close; WatchVideo does
 * nothing.
 */
using Core.Util;
using UnityEngine;
using UnityEngine.UI;

public class FormBean : FormBase
{
	public override void Open()
	{
		base.Open();
        GameView.instance.isChangeMap = true;
    }

    public override void Close()
    {
        base.Close();
        GameView.instance.isChangeMap = false;
    }

    public void WatchVideo()
    {
    }
}
