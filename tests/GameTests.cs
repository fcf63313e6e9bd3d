using System;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so these tests must not run in parallel.
public class GameTests
{
    public GameTests()
    {
        Preferences.Instance.Reset();
    }

    [Fact]
    public void PreferencesAreKeptThroughPlayerPrefsAndResetClearsThem()
    {
        Preferences.Instance.Sound = 0;
        Preferences.Instance.Level = 4;
        Preferences.Instance.UnlockLevel = 3;
        Preferences.Instance.Score = 120;
        PlayerPrefs.Save();
        var next = (Preferences)Activator.CreateInstance(typeof(Preferences), true);
        Assert.Equal((0, 4, 3, 120), (next.Sound, next.Level, next.UnlockLevel, next.Score));

        Preferences.Instance.Reset();
        Assert.Equal((0, 0, 0, 0), (Preferences.Instance.Sound, Preferences.Instance.Level, Preferences.Instance.UnlockLevel, Preferences.Instance.Score));
        Assert.Equal(0, PlayerPrefs.GetInt("_Level"));
    }

    [Fact]
    public void MultiKeyDictionaryIndexerAddsAbsentKeyAndContainsKeyNeverAdds()
    {
        var map = new MultiKeyDictionary<string, int, string>();
        Assert.False(map.ContainsKey("a", 1));
        Assert.False(map.ContainsKey("a"));
        Assert.Empty(map["a"]);
        Assert.True(map.ContainsKey("a"));
        map["a"][1] = "x";
        Assert.True(map.ContainsKey("a", 1));
        Assert.False(map.ContainsKey("a", 2));
    }
}
