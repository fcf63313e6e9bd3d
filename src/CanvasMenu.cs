/*
 * Drives the main menu canvas. Each button handler plays a click through the attached AudioSource
 * and then either switches which panel is active (main menu, exit prompt, level selection) or
 * forwards a rate, more-games or ad request to SelnetiaSDK.instance.
 */
using UnityEngine;
public class CanvasMenu : MonoBehaviour
{
    public GameObject dailMainMenu;
    public GameObject dailExit;
    public GameObject dailLevelSelection;
    public GameObject loading;

    private AudioSource audioSource;
    public AudioClip buttonSound;
    /// <summary>
    /// Assigned in Awake so that other scripts, such as the level buttons, can play the click sound
    /// through this menu.
    /// </summary>
    public static CanvasMenu instance;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // Resets time scale to 1, so the menu runs at normal speed whatever value an earlier scene
        // left.
        Time.timeScale = 1;
        dailMainMenu.SetActive(true);
        SelnetiaSDK.instance.ShowBanner();
    }
    
    public void BtnPlay(GameObject ambulanceAnim)
    {
        audioSource.PlayOneShot(buttonSound);
        dailMainMenu.SetActive(false);
        // The ad request is made before the level selection panel is shown.
        SelnetiaSDK.instance.AdBeforeGamePlay();
        dailLevelSelection.SetActive(true);
    }

    public void BtnExit(GameObject ambulanceAnim)
    {
        audioSource.PlayOneShot(buttonSound);
        dailMainMenu.SetActive(false);
        dailExit.SetActive(true);
    }

    public void BtnMainMenu()
    {
        audioSource.PlayOneShot(buttonSound);
        dailMainMenu.SetActive(true);
        dailLevelSelection.SetActive(false);
    }

    public void RateNow()
    {
        audioSource.PlayOneShot(buttonSound);
        SelnetiaSDK.instance.RateUsRUL();
    }

    public void MoreGames()
    {
        audioSource.PlayOneShot(buttonSound);
        SelnetiaSDK.instance.MoreGames();
    }

    public void BtnExitYes()
    {
        audioSource.PlayOneShot(buttonSound);
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }

    public void BtnExitNo()
    {
        audioSource.PlayOneShot(buttonSound);
        dailMainMenu.SetActive(true);
        dailExit.SetActive(false);
    }

    public void BtnSound()
    {
        audioSource.PlayOneShot(buttonSound);
    }
}
