/*
 * Spawns a coin first after 20 s and then every 40 s, with a random vertical offset from pos. It
 * moves the coin linearly to 4 units past the camera's left edge and destroys it 0.6 s after
 * arrival.
 */
using UnityEngine;
using DG.Tweening;
using Core.Util;
public class RandomInsCoin : MonoBehaviour {
	public GameObject pos;
	public GameObject obj_Coin;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("DropCoin", 20f, 40f);
	}

	void DropCoin() {
		Vector3 posInit = new Vector3 (pos.transform.position.x, pos.transform.position.y + Utils.Random (-3, 3), 0);

		GameObject coin = Instantiate (obj_Coin, posInit, Quaternion.identity);

		float posX = Camera.main.transform.position.x - CameraShake.CAMERA_WIDTH / 2 - 4;

		Vector3 posFinish = new Vector3 (posX, posInit.y, 0);

		float distance = Vector3.Distance (pos.transform.position, posFinish);

		// Duration scales with distance: 20 units take 0.6 s.
		float timeMove = distance * 0.03f;
		coin.transform.DOMove (posFinish, timeMove).SetEase(Ease.Linear).OnComplete (() => {
			Destroy(coin, 0.6f);
		});
	}

}
