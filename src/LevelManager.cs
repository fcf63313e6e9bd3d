/*
 * Activates the level object that matches the stored 1-based level number and hides the rest, so
 * Level 3 shows Levels[2]; testing mode instead stores and shows TestLevel.
 */
using UnityEngine;
public class LevelManager : MonoBehaviour
{
    public GameObject[] Levels;
    public bool isTesting;
    public int TestLevel;

    void Start()
    {
        print(".........Levels LEngth " + Levels.Length);
        if (isTesting)
        {
            Preferences.Instance.Level = TestLevel;
            // Only enables the test level; the other levels keep their scene state.
            Levels[TestLevel - 1].SetActive(true);
        }
        else
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (i == Preferences.Instance.Level - 1)
                {
                    Levels[i].SetActive(true);
                }
                else
                {
                    Levels[i].SetActive(false);
                }
            }
        }
    }
}
