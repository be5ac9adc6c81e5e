/*
 * Leaderboard form that slides in from the bottom. On close or Escape it slides out and reopens
 * the home form.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormLeaderBoard : FormBase
{
    public GeAnimBottom animBottom;
	// Open the FormLeaderBoard
    public override void Open()
    {
        animBottom.MoveIn();
        base.Open();
    }

    protected override void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Close();
        }
        base.Update();
    }
	// Close the FormLeaderBoard
	public override void Close()
    {
        // Acts only when fully visible (alpha 1), so Escape pressed during a fade does nothing.
        if (cgForm.alpha == 1f)
        {
            UIManager.instance.PlaySoundClick();
            animBottom.MoveOut();
            UIManager.instance.formHome.Open();
            base.Close();
        }
    }

    public void CloseForm()
    {
        Close();
    }
}
