/*
 * Holds two AudioSources added in Awake, one for music that can loop and one for effects. Every
 * effect call, by enum or by name, loads its clip from Resources/Sound onto the single effect
 * source, so a new effect cuts off one still playing.
 */
using UnityEngine;

/// <summary>
/// Plays the client's music and sound effects, each on its own AudioSource, with clips loaded
/// from Resources/Sound.
/// </summary>
public class SoundManager : LMMonoSingleton<SoundManager>
{
	private AudioSource mMusicSource;
	private AudioSource mSoundSource;

	private void Awake()
	{
		mMusicSource = gameObject.AddComponent<AudioSource>();
		mSoundSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySound(SoundType type)
	{
		PlaySound(type.ToString());
	}

	public void PlaySound(string name)
	{
		mSoundSource.clip = Resources.Load<AudioClip>("Sound/" + name);
		mSoundSource.Play();
	}

	public void PlayAudio(AudioType type)
	{
		PlaySound(type.ToString());
	}

	public void cbb(mt type)
	{
		PlayAudio((AudioType)type);
	}

	public void PlayMusic(string name, bool loop)
	{
		mMusicSource.clip = Resources.Load<AudioClip>("Sound/" + name);
		mMusicSource.loop = loop;
		mMusicSource.Play();
	}

	public bool IsBGMusicPlaying()
	{
		return mMusicSource.isPlaying;
	}

	public void PauseBGMusic()
	{
		mMusicSource.Pause();
	}

	public void ResumeBGMusic()
	{
		// Play after Pause resumes where the clip paused, while after Stop it starts the clip
		// over.
		mMusicSource.Play();
	}

	public void StopAllSound()
	{
		mMusicSource.Stop();
		mSoundSource.Stop();
	}
}
