using UnityEngine;

/// <summary>
/// Plays the clip of each AudioState on the AudioSource beside it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioController : SceneSingleton<AudioController>
{
	public enum AudioState
	{
		START = 0,
		LOSE,
		WIN,
		SWAP,
		EXPLOSION,
		BUTTON,
		SEESAW,
		LAUNCH,
		SLIDE
	}

	[Tooltip("One clip per AudioState, in its order")]
	public AudioClip[] m_clips;

	private AudioSource m_audioSource;

	public override void OnAwake()
	{
		m_audioSource = GetComponent<AudioSource>();
	}

	public void SetAudioState(AudioState in_state)
	{
		m_audioSource.clip = m_clips[(int)in_state];
		m_audioSource.Play();
	}
}
