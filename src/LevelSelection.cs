/*
 * Sets up the level-select buttons from the unlock progress stored in Preferences, and when a
 * button is pressed, records its level and loads the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    public GameObject dailLevelSelection;

    public Button[] Levels;
    void Start()
    {
        if(Debug.isDebugBuild)
        {
            // Debug builds unlock every button.
            Preferences.Instance.UnlockLevel = Levels.Length;
        }
        for (int i = 0; i < Levels.Length; i++)
        {
            // Index i is unlocked when i <= UnlockLevel, so UnlockLevel 2 enables buttons 0, 1 and
            // 2; each button needs children named _lock and _tick.
            if (i <= Preferences.Instance.UnlockLevel)
            {
                Levels[i].transform.Find("_lock").gameObject.SetActive(false);
                Levels[i].transform.Find("_tick").gameObject.SetActive(true);
                Levels[i].interactable = true;
            }
            else
            {
                Levels[i].transform.Find("_lock").gameObject.SetActive(true);
                Levels[i].transform.Find("_tick").gameObject.SetActive(false);
                Levels[i].interactable = false;
            }
        }
    }

    public void PressLevel(int levelNo)
    {
        Preferences.Instance.Level = levelNo;
        SceneManager.LoadScene("Loading");
        CanvasMenu.instance.BtnSound();
    }
}
