/*
 * Keeps per-level progress (unlock flags, saved-image flags and scores) in three parallel lists
 * indexed by level number, plus a coin balance, all persisted in PlayerPrefs. InitialiseGameData
 * must run first: it sets the level count to 20, fills the lists with defaults, then overwrites
 * them from the stored comma-separated strings. setLevelScore and unlockLevel save after each
 * change, and the coins setter saves at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSGameManager {
	private static SSGameManager _instance;

	private int m_coins;
	public int numberOfLevels = 0;
	
	public List<bool> unlockedLevels = new List<bool>(20);
	public List<bool> savedImagesLevel = new List<bool>(20);
	public List<int> levelScores = new List<int>(20);

	public bool ShouldPreCache = true;

	public static SSGameManager instance {
		get {
			if(_instance==null){
				_instance = new SSGameManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A cached 0 is treated as not yet loaded, so the getter rereads PlayerPrefs whenever the
	/// balance is zero; GetInt gives 0 when the key is absent.
	/// </summary>
	public int coins {
		get {
			if(m_coins == 0){
				m_coins = PlayerPrefs.GetInt("coins");
			}
			return m_coins;
		}
		set {
			m_coins = value;
			PlayerPrefs.SetInt("coins", m_coins);
		}
	}

	public void InitialiseGameData(){
		numberOfLevels = 20;
		resetData ();
		loadProgress ();
	}

	public void resetData (){
		levelScores.Clear ();
		unlockedLevels.Clear ();
		savedImagesLevel.Clear ();
		// The lists start with capacity 20 but count 0, so this loop is what makes indices 0 to
		// numberOfLevels-1 usable; before it runs, setLevelScore and unlockLevel throw.
		for (int index = 0; index < numberOfLevels; index++) {
			levelScores.Add(0);
			unlockedLevels.Add(false);
			savedImagesLevel.Add(false);
		}
	}

	public int getLevelScore (int level) {
		if (levelScores.Count > level) {
			return levelScores [level];
		}
		return 0;
	}

	public void setLevelScore (int level, int score) {
		levelScores [level] = score;
		saveProgress ();
	}

	public bool getLevelUnlocked (int level) {
		// Level 0 counts as unlocked whatever its stored flag says.
		if (level == 0) {
			return true;
		}
		if (unlockedLevels.Count > level) {
			return unlockedLevels [level];
		}
		return false;
	}

	public int getMaxLevel () {
		int maxIndex = unlockedLevels.FindLastIndex (val => val == true);
		// Next level after the last unlocked one, capped at index 19; with nothing unlocked this
		// gives index 0, Level 1.
		return Mathf.Min (maxIndex + 1, 19);
	}

	public bool getLevelSaved (int level) {
		if (savedImagesLevel.Count > level) {
			return savedImagesLevel [level];
		}
		return false;
	}

	public void unlockLevel (int level, int cost) {
		// With too few coins nothing changes and nothing is saved; 300 coins against a cost of 500
		// leaves the level locked.
		if (coins >= cost) {
			unlockedLevels [level] = true;
			coins -= cost;
			saveProgress();
		}
	}

	private void saveProgress () {
		// Each list is saved as its values joined by commas with the trailing comma trimmed, e.g.
		// True,False,False; an empty list saves an empty string.
		string toSave = string.Empty;
		foreach (bool b in unlockedLevels) {
			toSave += b.ToString () + ",";
		}
		if (toSave.Length > 0) {
			toSave = toSave.Substring (0, toSave.Length - 1);
		}

		PlayerPrefs.SetString ("unlockedLevels", toSave);

		toSave = string.Empty;
		foreach (bool b in savedImagesLevel) {
			toSave += b.ToString () + ",";
		}
		if (toSave.Length > 0) {
			toSave = toSave.Substring (0, toSave.Length - 1);
		}
		PlayerPrefs.SetString ("savedImagesLevel", toSave);

		toSave = string.Empty;
		foreach (int i in levelScores) {
			toSave += i.ToString () + ",";
		}
		if (toSave.Length > 0) {
			toSave = toSave.Substring (0, toSave.Length - 1);
		}
		PlayerPrefs.SetString ("levelScores", toSave);
	}

	private void loadProgress () {
		resetData ();

		int index = 0;
		if (PlayerPrefs.GetString ("unlockedLevels").Length > 0) {
			string[] unlockArray = PlayerPrefs.GetString ("unlockedLevels").Split (new char[] { ',' });
			// Values are written by position, so a stored string may hold at most numberOfLevels
			// entries; Convert.ToBoolean parses the True/False text that saveProgress writes.
			foreach (string s in unlockArray) {
				unlockedLevels [index] = System.Convert.ToBoolean (s);
				index++;
			}
		}

		index = 0;
		if (PlayerPrefs.GetString ("savedImagesLevel").Length > 0) {
			string[] savedImagesArray = PlayerPrefs.GetString ("savedImagesLevel").Split (new char[] { ',' });
			foreach (string s in savedImagesArray) {
				savedImagesLevel [index] = System.Convert.ToBoolean (s);
				index++;
			}
		}
		
		index = 0;
		if (PlayerPrefs.GetString ("levelScores").Length > 0) {
			string[] scoreArray = PlayerPrefs.GetString ("levelScores").Split (new char[] { ',' });
			foreach (string s in scoreArray) {
				levelScores [index] = System.Convert.ToInt32 (s);
				index++;
			}
		}
	}
}
