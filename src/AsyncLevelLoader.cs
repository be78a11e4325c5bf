/*
 * Loads the MainMenu scene in the background and holds back its activation until two conditions
 * are met. The load must reach 0.9 progress, and game time must pass a random limit of 3.5 to 4.5
 * s. Start begins the load, Update polls its progress, and AllowHomeMenuActivation then releases
 * the scene.
 */
using UnityEngine;
using System.Collections;

public class AsyncLevelLoader : MonoBehaviour
{

    private AsyncOperation asyncOperation;
    private bool doneLoadingScene;
    private float getLoadingTime;

    void Awake()
    {
        getLoadingTime = Random.Range(3.5f, 4.5f);
        print("getLoadingTime = " + getLoadingTime);
    }

    IEnumerator Start()
    {
        asyncOperation = Application.LoadLevelAsync("MainMenu");
        asyncOperation.allowSceneActivation = false;
        yield return asyncOperation;
        Debug.Log("Loading complete");
    }

    void AllowHomeMenuActivation()
    {
        if (Time.time > getLoadingTime && doneLoadingScene == true)
        {
            asyncOperation.allowSceneActivation = true;
        }
    }

    void Update()
    {

        if (asyncOperation != null && doneLoadingScene == false)
        {
            Debug.Log("Scene Load Progress: " + asyncOperation.progress);

            // While allowSceneActivation is false, Unity stops progress at 0.9. The 0.89 threshold
            // catches that plateau as "loaded".
            if (asyncOperation.progress > 0.89f)
            {
                doneLoadingScene = true;
                Debug.Log("SCENE DONE LOADING!");
            }
        }

        //Next Scene Activation
        AllowHomeMenuActivation();
    }
}
