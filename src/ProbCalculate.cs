using UnityEngine;

public class ProbCalculate : MonoBehaviour
{
	//Put this to each items that has the probability to spawn.
	
	//Probabilty array for each items.
	//Array indexing must be same as you want each items to be spawned.
	// Ex. probArray = {ItemA, ItemB, ItemC, ItemD} = {50,30,15,5}
	//It's mean for give the probability of : ItemA:50%, ItemB:30%, ItemC:15% ,ItemD:5%
	//It's no need to specific the item prefab here, put this script around each prefab and it should work.
	[Tooltip ("Probability value of each item between 0 and 100.")]
	public
	float[] probArray;
	
	int indexSpawn;
	
	void Start ()
	{
	}
	
	/// <summary>
	/// Weights are divided by their sum, so they need not total 100; {50,30,15,5} gives index 2 a
	/// 15% chance.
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
		return probs.Length - 1;
	}
	
	
	//Call this function to get the index of spawning item.
	public void SpawnItemByProb ()
	{
		
		indexSpawn = Choose (probArray);
		Debug.Log (indexSpawn);
		
	}
	
	void Update ()
	{

		
		// Space draws and logs an index, for trying weights in play mode.
		if (Input.GetKeyDown (KeyCode.Space)) {
			SpawnItemByProb ();
		}
	}
}
