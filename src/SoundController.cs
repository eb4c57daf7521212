/*
 * Adds two audio sources at Awake, a looping one for music and one for effects, and loads clips by
 * name from Resources under Sounds.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource m_Music;
	public AudioSource m_Sound;

	void Awake()
	{
		m_Music = gameObject.AddComponent<AudioSource>();
		m_Music.loop = true;
		m_Sound = gameObject.AddComponent<AudioSource>();
	}

	public void Loop_Music(string clipName)
	{
		// Music stops even when it is disabled or the name is empty, so such calls silence it.
		m_Music.Stop();
		if(!GameData._GameMusic || string.IsNullOrEmpty(clipName))
		{
			return;
		}
		m_Music.clip = Resources.Load("Sounds/" + clipName, typeof(AudioClip)) as AudioClip;
		m_Music.Play();
	}

	public void Play_A_Sound(string clipName)
	{
		if(!GameData._GameSound || string.IsNullOrEmpty(clipName))
		{
			return;
		}
		m_Sound.PlayOneShot(Resources.Load("Sounds/" + clipName, typeof(AudioClip)) as AudioClip);
	}

	public void Stop_Music()
	{
		m_Music.Stop();
	}
}
