using UnityEngine;

/// <summary>
/// Plays the music of each screen and the button click. Music plays only while "MusicBool" is 1
/// and the click only while "SoundBool" is 1. Kept across scenes.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;

	public AudioSource MenuSound;
	public AudioSource AreaSound;
	public AudioSource CarselSound;
	public AudioSource LevelCompleteSound;
	public AudioSource LevelfailSound;
	public AudioSource ButtonSound1;

	// The last track asked for, played again by EnebleSound.
	AudioSource PresentSound;

	void Awake () {
		Static = this;
		DontDestroyOnLoad (gameObject);
	}

	public void PlayMenuSoundFun () {
		PlaySound (MenuSound);
	}

	public void PlayAreaSoundFun () {
		PlaySound (AreaSound);
	}

	public void CarselSoundFun () {
		PlaySound (CarselSound);
	}

	public void LevelCompleteSoundFun () {
		PlaySound (LevelCompleteSound);
	}

	public void LevelfailSoundFun () {
		PlaySound (LevelfailSound);
	}

	void PlaySound (AudioSource Sound) {
		PresentSound = Sound;
		if (PlayerPrefs.GetInt ("MusicBool") == 1) {
			DisableSound ();
			Sound.Play ();
		}
	}

	public void ButtonSound1Fun () {
		if (PlayerPrefs.GetInt ("SoundBool") == 1) {
			ButtonSound1.Play ();
		}
	}

	public void DisableSound () {
		MenuSound.Stop ();
		AreaSound.Stop ();
		CarselSound.Stop ();
		LevelCompleteSound.Stop ();
		LevelfailSound.Stop ();
	}

	public void EnebleSound () {
		if (PresentSound) {
			PresentSound.Play ();
		}
	}
}
