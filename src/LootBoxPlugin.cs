/*
 * Runs a tap-to-open capsule: the first two clicks on its collider play a wiggle, the third opens
 * it, draws a reward index by weighted random pick from probItemArray and shows that reward's
 * name. Common results shift weight toward indices 3 and 4 once enough gems are spent, and indices
 * 3 and 4 restore the base weights. After 2.5 seconds the capsule returns to idle and formCapsule
 * receives the index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LootBoxPlugin : MonoBehaviour
{
	//Item Probabilities
	public float[] gemsToIncProb;
	/// <summary>
	/// Gems added to gemSpent for each capsule opened by tapping.
	/// </summary>
	private float priceBox = 10;
	/// <summary>
	/// Base weights for reward indices 0 to 4, summing to 100; ResetProb copies them into
	/// probItemArray.
	/// </summary>
	float rareProb1 = 30;
	float rareProb2 = 25;
	float rareProb3 = 20;
	float rareProb4 = 15;
	float rareProb5 = 10;

	/// <summary>
	/// Running total compared against the gemsToIncProb thresholds; cleared when index 3 or 4 is
	/// won.
	/// </summary>
	float gemSpent = 0;
	[SerializeField]
	public enum typeBox
	{
		Common,
		Rare,
		Epic
	}

	/// <summary>
	/// Clicks since the last open; OpenCapsule sets it back to zero.
	/// </summary>
	int countTap = 0;
	Animation Ani;
	public GameObject Fx_capsule;
	public GameObject Fx_wiggle;
	public int boxCount;
	Collider col;
	public FormCapsules formCapsule;
	public typeBox currentTypeBox;
	public float[] probItemArray;
	public string[] reward;
	public Text rewardText;
	public Text tapToOpenText;


	void Awake ()
	{
		ResetProb ();
	




	}
	
	void  OnEnable ()
	{


		// Reuses an existing collider or adds a height-2 capsule so OnMouseDown can receive
		// clicks.
		if (base.GetComponent<Collider>() != null) {
						col = base.GetComponent<Collider> ();
				} else {
			base.gameObject.AddComponent<CapsuleCollider>();
			base.gameObject.GetComponent<CapsuleCollider>().height = 2;
			col = base.gameObject.GetComponent<CapsuleCollider>();
				}


		Ani = gameObject.GetComponent<Animation> ();	
		Ani.Play ("CAPSULE_IDLE");
		col.enabled = true;
		Fx_wiggle.SetActive (false);
		Fx_capsule.SetActive (false);
		
	}
	void OnMouseDown ()
	{
		tapToOpenText.text = string.Empty;
		countTap++;
		
		
		
		// Taps one and two only wiggle; the third opens.
		if (countTap < 3) {
			Fx_wiggle.SetActive (true);
			Fx_wiggle.GetComponent<ParticleSystem> ().Stop ();
			Fx_wiggle.GetComponent<ParticleSystem> ().Play ();
			Ani.CrossFade ("CAPSULE_WIGGLE");
		} else {
			OpenCapsule ();	
			// Added after OpenCapsule, so that open's weight change still compares the total from
			// before this capsule's price.
			gemSpent += priceBox;
			
		}
	}
	
	public void OpenCapsule ()
	{
		countTap = 0;
		// Stays true until the coroutine clears it 2.5 seconds later.
		formCapsule.isPlaying = true;
		Ani.CrossFade ("CAPSULE_OPEN");
		Fx_wiggle.SetActive (false);
		Fx_capsule.SetActive (true);
		col.enabled = false;
		// Uses the weights set by the previous open; the adjustment below only affects the next
		// draw.
		int chooseReward = Choose (probItemArray);
		rewardText.text = "You got : " + reward [chooseReward];
		OnRewardCallback (chooseReward);
		ChangeProbAfterOpen (chooseReward);
		StartCoroutine (IEResetAnimation (2.5f,chooseReward));

	}
	private void OnRewardCallback(int _idReward)
	{
		switch (_idReward) {

		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			Debug.Log("You got : ");

			break;

		}
	}
	IEnumerator IEResetAnimation (float t,int idReward)
	{
		yield return new WaitForSeconds (t);
		formCapsule.isPlaying = false;
		Fx_capsule.SetActive (false);
		
		Ani.Play ("CAPSULE_IDLE", PlayMode.StopAll);
		formCapsule.OnrewardCallBack(idReward);
		
	}

	void LootManager ()
	{
		
	}

	/// <summary>
	/// gemsToIncProb needs at least three entries; below its first threshold a common result leaves
	/// probItemArray as it was.
	/// </summary>
	void ChangeProbAfterOpen(int _idReward)
	{
		switch (_idReward) {

		case 3:
		case 4:
			ResetProb();
			gemSpent = 0;
			break;
		//Common
		case 0:
		case 1:
		case 2:
			// Each tier keeps the total at 100, e.g. tier one gives {28,25,20,17,10}. The highest
			// threshold met wins.
			if(gemSpent >= gemsToIncProb[2])
			probItemArray = new float[] {rareProb1-10,rareProb2-3,rareProb3-2,rareProb4+10,rareProb5+5};
			else if(gemSpent >= gemsToIncProb[1])
			probItemArray = new float[] {rareProb1-5,rareProb2-2,rareProb3,rareProb4+5,rareProb5+2};
			else if(gemSpent >= gemsToIncProb[0])
			probItemArray = new float[] {rareProb1-2,rareProb2,rareProb3,rareProb4+2,rareProb5};
			break;
		// Only reached for indices outside 0 to 4.
		default:
			ResetProb();
			break;

		
		}
	}

	void ResetProb()
	{
		probItemArray = new float[] {rareProb1,rareProb2,rareProb3,rareProb4,rareProb5};
	}


	/// <summary>
	/// With weights {30,25,20,15,10} and Random.value 0.62, randomPoint is 62; subtracting 30 then
	/// 25 leaves 7, which is below 20, so index 2 is returned.
	/// </summary>
	int Choose (float[] probs)
	{
		
		float total = 0;
		
		foreach (float elem in probs) {
				total += elem;
		}

		float randomPoint = Random.value * total;
		
		for (int i= 0; i < probs.Length; i++) {
				if (randomPoint < probs [i]) {
						return i;
				} else {
						randomPoint -= probs [i];
				}
		}
		// Reached when randomPoint equals the total, since Random.value can be exactly 1.
		return probs.Length - 1;
	}
}
