/*
 * Notice form whose Ok button plays the click sound and closes it.
 */
using UnityEngine;

public class FormUnlockVegeta : FormBase {
	public override void Open () {
		base.Open ();
	}

	public override void Close () {
		base.Close ();
	}
	public void Ok () {
		GameManager.instance.soundUI.PlayListSoundUi (2);
		Close ();
	}

}
