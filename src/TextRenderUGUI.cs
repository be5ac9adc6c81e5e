using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows damage numbers: a copy of txtPrefab (a Text) that rises one unit and goes away.
/// </summary>
public class TextRenderUGUI : MonoBehaviour
{
	public GameObject txtPrefab;

	public void InstanceObject(int value, Transform point)
	{
		GameObject txt = Instantiate(txtPrefab);
		txt.transform.parent = transform;
		txt.transform.position = point.position;
		txt.GetComponent<Text>().text = value.ToString();
		txt.transform.DOMove(point.position + Vector3.up, 0.8f);
		Destroy(txt, 0.8f);
	}
}
