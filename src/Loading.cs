/*
 * Loads sceneToLoad in the background, tweens a fill bar, and activates the scene only after the
 * bar fills.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Image fillImag;
    public string sceneToLoad = "GamePlay";
    AsyncOperation async;

    void Start()
    {
        Time.timeScale = 1;
        async = SceneManager.LoadSceneAsync(sceneToLoad);
        // While activation is held back, Unity stops reporting progress at 0.9, which is why
        // _Loading treats 0.9 as done.
        async.allowSceneActivation = false;
        _Loading();
    }

    public void _Loading()
    {
        if (async.progress >= .9f)
        {
            fillImag.DOFillAmount(1, 1).OnComplete(() => {
                async.allowSceneActivation = true;
            }).WaitForCompletion();
        }
        else
        {
            fillImag.DOFillAmount(async.progress, 1).OnComplete(() => {
                // Re-checks progress half a second after each one-second tween.
                Invoke("_Loading", .5f);
            }).WaitForCompletion();
        }
    }

}
