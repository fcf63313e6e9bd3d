/*
 * Drives the game end to end through Program.Run: each test loads a scene, types lines and checks
 * the printed output. The constructor re-registers the scene builders and resets preferences,
 * debug mode and time scale, since all engine state is static and would otherwise carry over from
 * the previous test. Said captures Console output, so locked notices, sounds and SDK messages
 * appear in order with each line's scene description. Open stores the level before loading, so the
 * scene opens on it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine stand-in is static, so these tests must not run in parallel.
public class GameTests
{
    public GameTests()
    {
        Program.Register();
        Preferences.Instance.Reset();
        Debug.isDebugBuild = false;
        Time.timeScale = 1;
    }

    // All that the game printed while it ran these typed lines.
    static string Said(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var line in lines) output.WriteLine(Program.Run(line));
        return output.ToString();
    }

    static string Open(string scene, int level = 1)
    {
        Preferences.Instance.Level = level;
        SceneManager.LoadScene(scene);
        // wait 0 runs no frames of its own; Run's five frames afterwards include the one that
        // switches to the scene.
        return Said("wait 0");
    }

    [Fact]
    public void SplashOpensTheMainMenuAfterOneSecondAndTheMenuStartsTime()
    {
        SceneManager.LoadScene("Splash");
        // The splash is still up after 45 frames, 0.9 s; the next 0.2 s plus Run's 0.1 s takes it
        // to 1.2 s, past the one-second switch.
        Assert.StartsWith("Splash:", Said("wait 0.8"));
        var menu = Said("wait 0.2");
        Assert.Contains("MainMenu: Canvas[Menu[Play Quit Rate More]]", menu);
        Assert.Contains("SDK: ShowBanner", menu);
        Time.timeScale = 0;
        Open("MainMenu");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuButtonsPlaySoundAndReachTheirPanelsAndTheSdk()
    {
        Open("MainMenu");
        var play = Said("click Play");
        Assert.Contains("plays sound click\nSDK: AdBeforeGamePlay\nMainMenu: Canvas[LevelSelection[Back Level1", play);
        Assert.Contains("MainMenu: Canvas[Menu[Play", Said("click Back"));
        var asked = Said("click Rate", "click More");
        Assert.Contains("click\nSDK: RateUsRUL", asked);
        Assert.Contains("click\nSDK: MoreGames", asked);
    }

    [Fact]
    public void ExitAsksFirstAndYesQuitsSavingThePreferences()
    {
        Open("MainMenu");
        Assert.Contains("MainMenu: Canvas[ExitDialog[Yes No]]", Said("click Quit"));
        Assert.Contains("MainMenu: Canvas[Menu[Play", Said("click No"));
        Preferences.Instance.Score = 7;
        Said("click Quit", "click Yes");
        // The file is written by PlayerPrefs.Save, so this passes only if Yes saved; Main's
        // exiting handler is never attached in tests, so the process keeps running.
        Assert.Contains("_score=7", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void LevelsUpToUnlockLevelOpenAndPressingOneSavesItAndLoads()
    {
        Preferences.Instance.UnlockLevel = 1;
        Open("MainMenu");
        var locked = Said("click Play", "click Level3");
        // UnlockLevel 1 leaves two levels open, so Level3 is the first to show its lock and refuse
        // the click.
        Assert.Contains("Level1[_tick] Level2[_tick] Level3[_lock]", locked);
        Assert.Contains("click Level3: locked\nMainMenu:", locked);
        Assert.Contains("click\nLoading: Canvas[PlayerSelection[Player1 Player2]]", Said("click Level2"));
        Assert.Equal(2, Preferences.Instance.Level);

        Debug.isDebugBuild = true;
        Open("MainMenu");
        Assert.Contains("Level9[_tick] Level10[_tick]", Said("click Play"));
    }

    [Fact]
    public void PickingAPlayerShowsTheBarAndTheSceneSwitchesOnlyOnceItIsFull()
    {
        Open("Loading");
        Time.timeScale = 0;
        Assert.Contains("Loading: Canvas[LoadingPanel[LoadingBar]]", Said("click Player1"));
        Assert.Equal(1, Time.timeScale);
        // Counting from the click, 0.1 s plus 2.1 s leaves Loading showing at 2.2 s, and the next
        // 1.1 s reaches GamePlay by 3.3 s.
        Assert.StartsWith("Loading:", Said("wait 2"));
        Assert.Contains("GamePlay:", Said("wait 1"));
    }

    [Fact]
    public void GamePlayShowsTheSavedLevelAndItsMissionPlacesThePlayer()
    {
        Assert.Contains("LevelManager[Level3[Enemies[Enemy1 Enemy2] Goal[GoalTrigger(300, 1, 50)] Hazard(300, 1, -50)]]", Open("GamePlay", 3));
        Assert.Equal(new Vector3(116.2f, 1, -12.68f), GameObject.Find("Player").transform.position);
        Assert.Equal("Night", RenderSettings.skybox.name);
        Assert.NotNull(GameObject.Find("Gun"));

        // Builds the GamePlay layout and sets isTesting with TestLevel 2, which is expected to
        // override the saved level 5 and write 2 back.
        SceneManager.scenes["Testing"] = () =>
        {
            SceneManager.scenes["GamePlay"]();
            var manager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
            manager.isTesting = true;
            manager.TestLevel = 2;
        };
        Assert.Contains("LevelManager[Level2[", Open("Testing", 5));
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal(new Vector3(-17.7f, 1, 3.46f), GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void OnlyThePlayerTouchingTheGoalCompletesTheLevelOrAHazardEndsTheGame()
    {
        Open("GamePlay");
        Assert.DoesNotContain("Panel", Said("move Supply 100 1 50", "move Supply 100 1 -50"));
        var done = Said("move Player 100 1 50");
        Assert.Contains("Mission 1 Done", done);
        Assert.Contains("GameManager[LevelCompletePanel]", done);
        // Completion should hide the Goal, disable its Animator, raise UnlockLevel from 0 to Level
        // 1 and freeze time.
        Assert.DoesNotContain("Goal[", done);
        Assert.False(GameObject.Find("Goal").GetComponent<Animator>().enabled);
        Assert.Equal(1, Preferences.Instance.UnlockLevel);
        Assert.Equal(0, Time.timeScale);
        // Restored so that the next check proves GameOver sets timeScale to 0 itself.
        Time.timeScale = 1;
        Assert.Contains("GameOverPanel", Said("move Player 100 1 -50"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ClearingTheEnemiesCompletesTheLevelOnceWithoutLoweringUnlockLevel()
    {
        Preferences.Instance.UnlockLevel = 5;
        Open("GamePlay", 2);
        Assert.DoesNotContain("LevelCompletePanel", Said("destroy Enemy1"));
        Assert.Contains("Mission 2 Done", Said("destroy Enemy2"));
        // UnlockLevel stays 5 because GameManager raises it only while it is below Level, here 2.
        Assert.Equal(5, Preferences.Instance.UnlockLevel);
        // A further 1.1 s of frames prints no second Done, since LevelComplete returns once its
        // panel is active.
        Assert.DoesNotContain("Done", Said("wait 1"));
    }

    [Fact]
    public void TheParachuteOpensOnceWithinItsHeightAboveGroundTaggedEnvironment()
    {
        Open("GamePlay");
        Assert.DoesNotContain("open", Said("wait 0.5", "move Supply -114.1 5 9.75"));
        // Splitting by the phrase yields one piece more than there are matches, so 2 means the
        // animation played exactly once over both moves.
        Assert.Equal(2, Said("move Supply 0 5 0", "move Supply 0 3 0").Split("plays animation open").Length);
    }

    [Fact]
    public void PreferencesAreKeptThroughPlayerPrefsAndResetClearsThem()
    {
        Preferences.Instance.Sound = 2;
        Preferences.Instance.Level = 4;
        Preferences.Instance.UnlockLevel = 3;
        Preferences.Instance.Score = 120;
        PlayerPrefs.Save();
        // nonPublic true reaches the non-public constructor, so a second Preferences is built and
        // must read the four values back through PlayerPrefs.
        var next = (Preferences)Activator.CreateInstance(typeof(Preferences), true);
        Assert.Equal((2, 4, 3, 120), (next.Sound, next.Level, next.UnlockLevel, next.Score));

        next.Reset();
        Assert.Equal((0, 0, 0, 0), (next.Sound, next.Level, next.UnlockLevel, next.Score));
    }

    [Fact]
    public void MultiKeyDictionaryIndexerAddsAbsentKeyAndContainsKeyNeverAdds()
    {
        var map = new MultiKeyDictionary<string, int, string>();
        Assert.False(map.ContainsKey("a", 1));
        // Still false after the two-key check, which shows that ContainsKey added no entry for a.
        Assert.False(map.ContainsKey("a"));
        map["a"][1] = "x";
        Assert.True(map.ContainsKey("a", 1));
    }
}
