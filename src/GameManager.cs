using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject dailLevelComplete;
    public GameObject dailGameOver;
    public static GameManager instance;

    private void Awake()
    {
        instance = this;
    }

    public void LevelComplete()
    {
        // EnemyCheck calls this every frame once its enemies are gone, so only the first call counts.
        if (dailLevelComplete.activeSelf)
        {
            return;
        }
        dailLevelComplete.SetActive(true);
        // Buttons count from 0 and levels from 1, so this opens the next level's button.
        if (Preferences.Instance.UnlockLevel < Preferences.Instance.Level)
        {
            Preferences.Instance.UnlockLevel = Preferences.Instance.Level;
        }
        MissionAI.instance.MissionDone();
        Time.timeScale = 0;
    }

    public void GameOver()
    {
        dailGameOver.SetActive(true);
        Time.timeScale = 0;
    }
}
