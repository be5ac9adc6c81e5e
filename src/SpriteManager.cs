/*
 * Keeps the first started instance as the static reference; later instances leave it unchanged.
 */
using UnityEngine;

public class SpriteManager : MonoBehaviour {
	public static SpriteManager instance;
	public Sprite[] lstbtn_Transform;

	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;	
		}
	}

}
