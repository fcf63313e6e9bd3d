/*
 * Lazily created singleton that keeps sound, level, unlocked level and score in memory and mirrors
 * them to PlayerPrefs. The first access to Instance constructs it, which loads all four values.
 * Every property setter writes all four back at once.
 */
using UnityEngine;

public class Preferences : MonoBehaviour
{
	private static Preferences _instance;

    
	private int _score;	
	private int _sound = 1;
	private int _Level =1;
    private int _LevelUnlock = 1;
    
	

	private Preferences()
	{
		Load();
	}

	public static Preferences Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}
	/// <summary>
	/// The key names here must match those in Save, or values written there are not read back.
	/// </summary>
	private void Load()
	{
        
		_sound = PlayerPrefs.GetInt("_sound");
        _Level = PlayerPrefs.GetInt("_Level");
        _LevelUnlock = PlayerPrefs.GetInt("_LevelUnlock");
        _score = PlayerPrefs.GetInt("_score");
	}

	private void Save()
	{
		PlayerPrefs.SetInt("_sound", _sound);
        PlayerPrefs.SetInt("_Level", _Level);
        PlayerPrefs.SetInt("_LevelUnlock", _LevelUnlock);
        PlayerPrefs.SetInt("_score", _score);
	}
	/// <summary>
	/// Wipes every PlayerPrefs key, not only these four, then reloads so the fields reflect the
	/// cleared store.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}	
	public int Sound
	{
		get
		{
			return _sound;
		}
		set
		{
			_sound = value;
			Save();
		}
	}

    public int Level
    {
        get
        {
            return _Level;
        }
        set
        {
            _Level = value;
            Save();
        }
    }

    public int UnlockLevel
    {
        get
        {
            return _LevelUnlock;
        }
        set
        {
            _LevelUnlock = value;
            Save();
        }
    }
    public int Score
	{
		get
		{
			return _score;
		}
		set
		{
			_score = value;
			Save();
		}
	}


}
