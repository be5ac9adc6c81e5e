/*
 * Loading form that, when isLoadingScene is set, waits one second and then loads the Menu scene
 * asynchronously, yielding each frame until it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FormLoadingGame : FormBase
{
    public bool isLoadingScene;
    public string nameSceneWantLoad;
    public override void Open()
    {
        base.Open();
        // Without isLoadingScene the form only opens and no scene loads.
        if (isLoadingScene == true)
        {
            StartCoroutine(loadAsync("Menu"));
        }

    }
    
    IEnumerator loadAsync(string levelName)
    {
        yield return new WaitForSeconds(1f);
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            yield return operation.isDone;
        }

    }
    public override void Close()
    {
        base.Close();
    }
}
