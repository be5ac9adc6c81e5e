using UnityEngine;

/// <summary>
/// Draws an index with chances in proportion to the weights, e.g. 30 and 70 give index 1 seven
/// times in ten.
/// </summary>
public class RandomByWeight : MonoBehaviour
{
	public int RandomTwoSetElement(int weight1, int weight2)
	{
		int r = Random.Range(0, weight1 + weight2);
		return r < weight1 ? 0 : 1;
	}

	public int RandomThreeSetElement(int weight1, int weight2, int weight3)
	{
		int r = Random.Range(0, weight1 + weight2 + weight3);
		if (r < weight1)
		{
			return 0;
		}
		return r < weight1 + weight2 ? 1 : 2;
	}
}
