/*
 * A singleton component that owns a looping music source and a chat voice source, both added in
 * Awake, plus numbered sounds kept in mSounds. Every state change that affects loudness (the two
 * switches, BGM flag bits, guide ducking, recording) ends in refreshVolume, which recomputes all
 * volumes from scratch. Update retires finished non-looping sounds and then calls their onFinish.
 * The guide voice links setVolumeFlag(STEP_GUIDE, id) with removeSound(id), which lifts the
 * ducking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理: 背景音乐 (按 t_ui_music 的 id)、界面音效 (按 id)、按名字播放的音效 (返回 id, 可 removeSound)、聊天语音;
/// 音乐/音效开关存 PlayerPrefs; setVolumeFlag 在语音、引导配音、录音时压低或静音背景音乐.
/// 声音文件按名字从 Resources 取 (缺少的美术资源为同名的空白占位).
/// </summary>
public class AudioManager : SingletonBehaviour<AudioManager>
{
	/// <summary>setVolumeFlag 的负值命令 (正值为 BGMFlag 的位组合, 0 = BGMFlag.idle 清除)</summary>
	public enum VolumeFlag
	{
		STEP_GUIDE_UNDO = -1,   // 撤销引导配音/录音造成的压低
		STEP_GUIDE = -2,        // 播放引导配音: 背景音乐压低到配音结束
		RECORD_VOICE = -3,      // 录音: 所有声音静音
	}

	/// <summary>
	/// ownObject is true when play made its own host object. destroySound then destroys that
	/// object; otherwise it removes only the AudioSource from the caller's object.
	/// </summary>
	private class Sound
	{
		public AudioSource source;
		public bool loop;
		public float endTime;
		public Action<object> onFinish;
		public object param;
		public bool ownObject;
	}

	private const string MusicKey = "MusicFlag";
	private const string YinxiaoKey = "YinxiaoFlag";
	private const float GuideBgmVolume = 0.2f;

	private readonly Dictionary<long, Sound> mSounds = new Dictionary<long, Sound>();
	/// <summary>
	/// Ids are gathered here first so that mSounds is not changed while it is being enumerated.
	/// </summary>
	private readonly List<long> mFinished = new List<long>();
	/// <summary>
	/// Starts at 1 so that -1 can mean no sound.
	/// </summary>
	private long mNextSoundId = 1;

	private AudioSource mBgmSource;
	private AudioSource mChatSource;
	private int mBgmId = -1;
	private int mBgmFlags;          // BGMFlag 位组合, 非 0 时背景音乐静音
	private long mGuideSoundId = -1; // STEP_GUIDE 期间的配音
	private bool mGuideDucking;
	private bool mRecording;
	private long mChatCoroutineId = -1;
	private float mChatEndTime;

	private bool mMusicFlag = true;
	private bool mYinxiaoFlag = true;

	public override void Awake()
	{
		base.Awake();
		// The default is 1, so both switches start on when nothing is saved.
		mMusicFlag = PlayerPrefs.GetInt(MusicKey, 1) == 1;
		mYinxiaoFlag = PlayerPrefs.GetInt(YinxiaoKey, 1) == 1;
		mBgmSource = GameObjectExt.AddComponent<AudioSource>();
		mBgmSource.loop = true;
		mChatSource = GameObjectExt.AddComponent<AudioSource>();
	}

	/// <summary>背景音乐开关</summary>
	public bool MusicFlag
	{
		get { return mMusicFlag; }
		set
		{
			mMusicFlag = value;
			PlayerPrefs.SetInt(MusicKey, value ? 1 : 0);
			// Switching music off leaves the track playing at volume 0. Switching it on restarts
			// the track only if one is chosen and stopped.
			if (value && mBgmId >= 0 && !mBgmSource.isPlaying)
			{
				mBgmSource.Play();
			}
			refreshVolume();
		}
	}

	/// <summary>音效开关</summary>
	public bool YinxiaoFlag
	{
		get { return mYinxiaoFlag; }
		set
		{
			mYinxiaoFlag = value;
			PlayerPrefs.SetInt(YinxiaoKey, value ? 1 : 0);
			refreshVolume();
		}
	}

	public void PlayBGMById(int id)
	{
		// The same id while playing is a no-op; the same id after stopBGM reloads and plays.
		if (id == mBgmId && mBgmSource.isPlaying)
		{
			return;
		}
		AudioClip clip = loadClipById(id);
		// A missing clip keeps the previous track and mBgmId.
		if (clip == null)
		{
			return;
		}
		mBgmId = id;
		mBgmSource.clip = clip;
		refreshVolume();
		mBgmSource.Play();
	}

	public void stopBGM()
	{
		mBgmSource.Stop();
		mBgmId = -1;
	}

	/// <summary>界面音效 (t_ui_music id); delay 秒后播放</summary>
	public void PlayUIMusicById(int id, float delay = 0f, bool loop = false)
	{
		if (!mYinxiaoFlag)
		{
			return;
		}
		Data.Beans.t_ui_musicBean bean = BeanFactory.getUIMusicBean(id);
		if (bean == null || string.IsNullOrEmpty(bean.t_music))
		{
			return;
		}
		if (delay > 0)
		{
			CoroutineManager.Singleton.delayedCall(delay, delegate { play(bean.t_music, loop); });
		}
		else
		{
			play(bean.t_music, loop);
		}
	}

	/// <summary>
	/// 按名字播放音效, 返回声音 id (removeSound 用); 不循环的声音播完后调用 onFinish(param);
	/// 给了 transform 时声音挂在该物体上 (场景中的环境音)
	/// </summary>
	public long play(string name, bool loop = false, Action<object> onFinish = null, object param = null, Transform transform = null)
	{
		if (string.IsNullOrEmpty(name))
		{
			return -1;
		}
		AudioClip clip = Resources.Load<AudioClip>(name);
		if (clip == null)
		{
			Logger.err("找不到声音: " + name);
			return -1;
		}
		Sound sound = new Sound();
		// Without a transform, a new host object is made and parented under TransformExt.
		sound.ownObject = transform == null;
		GameObject host = transform != null ? transform.gameObject : new GameObject("Sound_" + name);
		if (sound.ownObject)
		{
			host.transform.SetParent(TransformExt, false);
		}
		sound.source = host.AddComponent<AudioSource>();
		sound.source.clip = clip;
		sound.source.loop = loop;
		sound.source.volume = soundVolume();
		sound.loop = loop;
		// E.g. a 2.5 s clip started at time 10 is retired by the first Update at or after 12.5.
		// Looping sounds ignore endTime.
		sound.endTime = Time.time + clip.length;
		sound.onFinish = onFinish;
		sound.param = param;
		sound.source.Play();
		long id = mNextSoundId++;
		mSounds.Add(id, sound);
		return id;
	}

	public void removeSound(long id)
	{
		Sound sound;
		if (!mSounds.TryGetValue(id, out sound))
		{
			return;
		}
		mSounds.Remove(id);
		destroySound(sound);
		// Removing the guide voice ends the ducking it started.
		if (id == mGuideSoundId)
		{
			// 引导配音结束: 背景音乐恢复
			mGuideSoundId = -1;
			mGuideDucking = false;
			refreshVolume();
		}
	}

	/// <summary>
	/// flag >= 0: 置 BGMFlag 位 (非 0 时背景音乐静音, BGMFlag.idle 恢复);
	/// STEP_GUIDE: 播放引导配音 soundId 期间背景音乐压低; RECORD_VOICE: 录音期间全部静音; STEP_GUIDE_UNDO: 撤销这两者
	/// </summary>
	public void setVolumeFlag(int flag, long soundId = -1)
	{
		switch (flag)
		{
			case (int)VolumeFlag.STEP_GUIDE:
				mGuideDucking = true;
				mGuideSoundId = soundId;
				break;
			case (int)VolumeFlag.RECORD_VOICE:
				mRecording = true;
				break;
			case (int)VolumeFlag.STEP_GUIDE_UNDO:
				mGuideDucking = false;
				mGuideSoundId = -1;
				mRecording = false;
				break;
			default:
				if (flag >= 0)
				{
					// The stored bits are replaced by flag, not combined with it. Other negative
					// values change nothing but still refresh.
					mBgmFlags = flag;
				}
				break;
		}
		refreshVolume();
	}

	/// <summary>播放聊天语音; coroutineId 是该语音的播放动画协程, 被下一条语音打断时停掉</summary>
	public void playChatVoice(AudioClip clip, long coroutineId)
	{
		if (clip == null)
		{
			return;
		}
		// The previous voice's coroutine is stopped only if it belongs to another id and that
		// voice had not reached its end time.
		if (mChatCoroutineId >= 0 && mChatCoroutineId != coroutineId && Time.time < mChatEndTime)
		{
			CoroutineManager.Singleton.stopCoroutine(mChatCoroutineId);
		}
		mChatCoroutineId = coroutineId;
		mChatEndTime = Time.time + clip.length;
		mChatSource.Stop();
		mChatSource.clip = clip;
		mChatSource.volume = mRecording ? 0f : 1f;
		mChatSource.Play();
	}

	public override void Update()
	{
		if (mSounds.Count == 0)
		{
			return;
		}
		float now = Time.time;
		foreach (KeyValuePair<long, Sound> pair in mSounds)
		{
			// A sound whose AudioSource was destroyed elsewhere is also treated as finished.
			if (!pair.Value.loop && (now >= pair.Value.endTime || pair.Value.source == null))
			{
				mFinished.Add(pair.Key);
			}
		}
		foreach (long id in mFinished)
		{
			// The sound is fetched before removeSound so its callback can still run after the
			// entry is gone.
			Sound sound = mSounds[id];
			removeSound(id);
			if (sound.onFinish != null)
			{
				sound.onFinish(sound.param);
			}
		}
		mFinished.Clear();
	}

	private AudioClip loadClipById(int id)
	{
		Data.Beans.t_ui_musicBean bean = BeanFactory.getUIMusicBean(id);
		if (bean == null || string.IsNullOrEmpty(bean.t_music))
		{
			return null;
		}
		return Resources.Load<AudioClip>(bean.t_music);
	}

	private float soundVolume()
	{
		return mYinxiaoFlag && !mRecording ? 1f : 0f;
	}

	private void refreshVolume()
	{
		float bgm = 0f;
		// Music is silent when its switch is off, any flag bit is set, or recording is on.
		// Otherwise it plays at 0.2 while a guide voice plays, else at 1.
		if (mMusicFlag && mBgmFlags == 0 && !mRecording)
		{
			bgm = mGuideDucking ? GuideBgmVolume : 1f;
		}
		mBgmSource.volume = bgm;
		float snd = soundVolume();
		foreach (Sound sound in mSounds.Values)
		{
			if (sound.source != null)
			{
				sound.source.volume = snd;
			}
		}
		mChatSource.volume = mRecording ? 0f : 1f;
	}

	private void destroySound(Sound sound)
	{
		if (sound.source == null)
		{
			return;
		}
		sound.source.Stop();
		if (sound.ownObject)
		{
			Destroy(sound.source.gameObject);
		}
		else
		{
			Destroy(sound.source);
		}
	}
}
