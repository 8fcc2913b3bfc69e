using UnityEngine;

/* SoundManager
 * ============
 * - Plays the sounds of the game, kept across the scenes.
 */

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;    // Singleton
	public AudioSource effectsSource;       // Plays the sounds once
	public AudioSource loopSource;          // Plays the ambience in loop

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Play(AudioClip clip)
	{
		effectsSource.PlayOneShot(clip);
	}

	// The loop replaces the one playing, e.g. the stadium ambience of each new level
	public void PlayInLoop(AudioClip clip)
	{
		loopSource.clip = clip;
		loopSource.loop = true;
		loopSource.Play();
	}

	public void PlayAtVolume(AudioClip clip, float volume)
	{
		effectsSource.PlayOneShot(clip, volume);
	}
}
