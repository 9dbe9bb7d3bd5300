/*
 * Scene singleton that exposes saved settings and progress as properties. Every get and set goes
 * straight to a PlayerPrefs key through DataUtil, with nothing cached. Ints and bools default to 0
 * and false, and floats use per-key defaults. Setting CurrentLanguage, MusicVolumn or EffectVolumn
 * also raises a static event, so listeners such as AudioManager react at once. Per-level and
 * per-character flags use a key made of a fixed prefix followed by the index.
 */
using UnityEngine;
using System;

public class Data : MonoBehaviour {

	public static Data self;
	/// <summary>
	/// Handler for the volume events; it receives the volume that was just saved.
	/// </summary>
	public delegate void SoundHandler(float vol);
	/// <summary>
	/// The events are static, so subscribers need not hold Data.self; only the property setters
	/// below raise them.
	/// </summary>
	public static event SoundHandler musicEvent;
	public static event SoundHandler effectEvent;
	public static event Action<int> languageEvent;

	void Awake()
	{
		// Other classes reach the stored values through Data.self; the instance holds no state of
		// its own.
		self = this;
	}

	public int CharacterIndex
	{
		get
		{
			return DataUtil.GetInt("CharacterIndex");
		}
		set
		{
			DataUtil.SetInt("CharacterIndex", value);
		}
	}

	public int Life
	{
		get
		{
			return DataUtil.GetInt("Life");
		}
		set
		{
			DataUtil.SetInt("Life", value);
		}
	}

	public int Coin
	{
		get
		{
			return DataUtil.GetInt("Coin");
		}
		set
		{
			DataUtil.SetInt("Coin", value);
		}
	}

	public int Treasure
	{
		get
		{
			return DataUtil.GetInt("Treasure");
		}
		set
		{
			DataUtil.SetInt("Treasure", value);
		}
	}

	public int MaxCoin
	{
		get
		{
			return DataUtil.GetInt("MaxCoin");
		}
		set
		{
			DataUtil.SetInt("MaxCoin", value);
		}
	}

	public int TotalCoin
	{
		get
		{
			return DataUtil.GetInt("TotalCoin");
		}
		set
		{
			DataUtil.SetInt("TotalCoin", value);
		}
	}

	public int MaxScore
	{
		get
		{
			return DataUtil.GetInt("MaxScore");
		}
		set
		{
			DataUtil.SetInt("MaxScore", value);
		}
	}

	public int MaxDistance
	{
		get
		{
			return DataUtil.GetInt("MaxDistance");
		}
		set
		{
			DataUtil.SetInt("MaxDistance", value);
		}
	}

	public int TotalDistance
	{
		get
		{
			return DataUtil.GetInt("TotalDistance");
		}
		set
		{
			DataUtil.SetInt("TotalDistance", value);
		}
	}

	public int PlayTime{
		get
		{
			return DataUtil.GetInt("PlayTime");
		}
		set
		{
			DataUtil.SetInt("PlayTime", value);
		}
	}

	public bool IsLevelMode
	{
		get
		{
			return DataUtil.GetBool("IsLevelMode");
		}
		set
		{
			DataUtil.SetBool("IsLevelMode", value);
		}
	}

	public bool Tutorial
	{
		get
		{
			return DataUtil.GetBool("Tutorial");
		}
		set
		{
			DataUtil.SetBool("Tutorial", value);
		}
	}

	/// <summary>
	/// Used as the index into GameManager.levelNames and as the suffix for the completion and
	/// treasure flags; it reads 0 if never saved.
	/// </summary>
	public int CurrentLevel
	{
		get
		{
			return DataUtil.GetInt("CurrentLevel");
		}
		set
		{
			DataUtil.SetInt("CurrentLevel", value);
		}
	}

	public int CurrentControl
	{
		get
		{
			return DataUtil.GetInt("CurrentControl");
		}
		set
		{
			DataUtil.SetInt("CurrentControl", value);
		}
	}

	public int CurrentLanguage
	{
		get
		{
			return DataUtil.GetInt("CurrentLanguage");
		}
		set
		{
			DataUtil.SetInt("CurrentLanguage", value);
			// The value is stored before listeners run, so a listener that reads CurrentLanguage
			// sees the new value; the null check skips the call when nobody subscribed.
			if(languageEvent != null)
			{
				languageEvent(value);
			}
		}
	}

	public int DailyRevive{
		get
		{
			return DataUtil.GetInt("DailyRevive");
		}
		set
		{
			DataUtil.SetInt("DailyRevive", value);
		}
	}

	public string LastPlayDate
	{
		get
		{
			string date = DataUtil.GetString("LastPlayDate");
			// A missing or empty stored value returns a fixed fallback string instead.
			if(string.IsNullOrEmpty(date))
			{
				return "01/10/1970";
			}
			return date;
		}
		set
		{
			DataUtil.SetString("LastPlayDate", value);
		}
	}

	public bool IsCharacterUnlocked(int _index)
	{
		// The key is the prefix plus the index in decimal, so index 3 reads CharacterUnlocked3; an
		// unsaved key reads false.
		return DataUtil.GetBool("CharacterUnlocked"+_index);
	}

	public void SetCharacterUnlocked(int _index)
	{
		// Only ever writes true; nothing in this class clears the flag.
		DataUtil.SetBool("CharacterUnlocked"+_index, true);
	}

	public bool IsLevelCompleted(int _level)
	{
		return DataUtil.GetBool("LevelCompleted"+_level);
	}

	public void SetLevelCompleted(int _level)
	{
		DataUtil.SetBool("LevelCompleted"+_level, true);
	}

	public bool IsTreasureCollected(int _level)
	{
		return DataUtil.GetBool("TreasureCollected"+_level);
	}

	public void SetTreasureCollected(int _level)
	{
		DataUtil.SetBool("TreasureCollected"+_level, true);
	}

	public float Sensitive
	{
		get
		{
			// Falls back to 0.5 when never saved.
			return DataUtil.GetFloat("Sensitive", 0.5f);
		}
		set
		{
			DataUtil.SetFloat("Sensitive", value);
		}
	}

	public float MusicVolumn
	{
		get
		{
			// Both volumes default to 1 when never saved.
			return DataUtil.GetFloat("MusicVolumn", 1f);
		}
		set
		{
			DataUtil.SetFloat("MusicVolumn", value);
			// Saved first and broadcast second, so a listener reading MusicVolumn gets the new
			// value.
			if(musicEvent != null)
			{
				musicEvent(value);
			}
		}
	}

	public float EffectVolumn
	{
		get
		{
			return DataUtil.GetFloat("EffectVolumn", 1f);
		}
		set
		{
			DataUtil.SetFloat("EffectVolumn", value);
			if(effectEvent != null)
			{
				effectEvent(value);
			}
		}
	}

}
