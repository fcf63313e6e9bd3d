/*
 * Shows the splash scene for one second of scaled game time, then loads the MainMenu scene, which
 * must be listed in the build's scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LateLoad());
    }

   IEnumerator LateLoad()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("MainMenu");
    }
}
