/*
 * Loading screen for the GamePlay scene. After a 2-second pause it loads the scene asynchronously
 * and mirrors progress in a bar and a percent text. Meanwhile it shows a random tip every 5
 * seconds, at most ten times.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FormLoading : FormBase
{
	public Text txtpercent;
    public string[] lstString;
    public Text txt_Tips;
    public Image loadingbar;
    public override void Open()
    {
        base.Open();
        if (LoadSceneManager.current != null)
        {
            LoadSceneManager.current.DestroyObj();
        }
        StartCoroutine(loadAsync("GamePlay"));
        StartCoroutine(RandomTips());
    }
    IEnumerator RandomTips()
    {
        int i = 0;
        while (i < 10)
        {
            if(this.gameObject!=null)
            {
                // Each pick is independent, so tips can repeat. lstString must not be empty.
                int index = Random.Range(0, lstString.Length);
                txt_Tips.text = "Tips: " + lstString[index];
            }
            else
            {
                break;
            }
            yield return new WaitForSeconds(5);
            i++;
        }
    }
    IEnumerator loadAsync(string levelName)
    {
        yield return new WaitForSeconds(2f);
        loadingbar.fillAmount = 0;   
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        float progress = 0f;
        while ( !operation.isDone)
        {
            // Unity's async progress stops at 0.9 until the scene activates, so dividing by 0.9
            // maps it onto 0–1: 0.45 gives 0.5, shown as "50%".
            progress = Mathf.Clamp01(operation.progress / 0.9f);
            txtpercent.text = (int)(progress * 100) + "%";
            loadingbar.fillAmount = progress;
            // Yielding a non-null value waits one frame, so the bar updates every frame.
            yield return operation.isDone;
        }
    }
}
