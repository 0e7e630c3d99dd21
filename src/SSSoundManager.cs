/*
 * Holds the sound and music on/off settings, persisting each in PlayerPrefs as 1 or 0 and
 * defaulting both to on the first time init runs. Music state lives only in the AudioSource
 * volume, so setMusicSource must be called before init or any music method.
 */
using UnityEngine;

public class SSSoundManager {

	private static SSSoundManager _instance;

	AudioSource musicSource;

	bool soundOn = false;

	public static SSSoundManager instance {
		get {
			if(_instance==null){
				_instance = new SSSoundManager();
			}
			return _instance;
		}
	}

	public void init () {
		if (!PlayerPrefs.HasKey ("soundOn")) {
			PlayerPrefs.SetInt ("soundOn", 1);
		}
		if (!PlayerPrefs.HasKey ("musicOn")) {
			PlayerPrefs.SetInt ("musicOn", 1);
		}
		soundOn = PlayerPrefs.GetInt ("soundOn") == 1;
		musicSource.volume = PlayerPrefs.GetInt ("musicOn") == 1 ? 1 : 0;
		Debug.Log ("music: " + musicSource.volume);
	}

	public void setMusicSource (AudioSource music) {
		musicSource = music;
	}

	public void toggleMusic () {
		// Any volume other than exactly 1 counts as off, so a volume of 0.5 toggles to 1.
		musicSource.volume = musicSource.volume == 1 ? 0 : 1;
		PlayerPrefs.SetInt ("musicOn", musicSource.volume == 1 ? 1 : 0);
	}

	public bool isMusicOn () {
		return musicSource.volume == 1;
	}

	public void toggleSound () {
		soundOn = soundOn ? false : true;
		PlayerPrefs.SetInt ("soundOn", soundOn ? 1 : 0);
	}

	public bool isSoundOn () {
		return soundOn;
	}
}
