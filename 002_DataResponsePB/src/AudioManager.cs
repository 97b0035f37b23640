using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Scene-surviving singleton that owns the music and effect sources and reads the on/off flags from
/// SettingManager.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [SerializeField] public bool MusicIsOn = true;
    [SerializeField] public bool SoundIsOn = true;
    public List<AudioClip> audioSimpleEfxList;
    public List<AudioClip> audioSimpleEfxUIList;
    [SerializeField] private List<AudioClip> _clipsBg;
    
    
    public AudioSource BgMusic;
    public AudioSource Efx;

    [SerializeField] private SettingManager _setting;
    private float volumeEfx;
    private bool _musicStopped;
    private Dictionary<string, AudioClip> _soundFxSkill;
    private Dictionary<string, AudioClip> dicSkill;


    private void Awake()
    {
        // A second copy arriving with a new scene destroys itself, so the first instance keeps its
        // sources and state.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        _soundFxSkill = new Dictionary<string, AudioClip>();
        // Skill clips are loaded once here; a missing resource leaves a null entry under its key.
        _soundFxSkill["HP"] = Resources.Load<AudioClip>("SoundFx/SkillSound/HP");
        _soundFxSkill["DevilKill"] = Resources.Load<AudioClip>("SoundFx/SkillSound/DevilKill");
        _soundFxSkill["Speed"] = Resources.Load<AudioClip>("SoundFx/SkillSound/Speed");
        _soundFxSkill["God"] = Resources.Load<AudioClip>("SoundFx/SkillSound/God");
        _soundFxSkill["Lack"] = Resources.Load<AudioClip>("SoundFx/SkillSound/Lack");
        _soundFxSkill["Boom"] = Resources.Load<AudioClip>("SoundFx/SkillSound/Boom");

        // Needs the _setting asset to be assigned already: the saved settings are loaded into it,
        // then LoadSetting reads its fields directly.
        _setting.LoadSeting();
        LoadSetting();
    }

    private void Start()
    {
        // Runs after Awake, so the flags LoadSetting read from the settings are kept.
        volumeEfx = GetBgMusicVolume();
    }

    private void Update()
    {
        // Whenever the music source stops while music is on, a random clip from _clipsBg is picked;
        // the list must not be empty or indexing fails.
        if (MusicIsOn && !_musicStopped && !BgMusic.isPlaying)
        {
            int i = Random.Range(0, _clipsBg.Count);
            BgMusic.clip = _clipsBg[i];
            BgMusic.Play();
        }
    }

   
    public void LoadSetting()
    {
        MusicIsOn = _setting.MusicVolume > 0f;
        SoundIsOn = _setting.GlobalSoundVolume > 0f;
        SetupVolumeMusic(_setting.MusicVolume);
        SetupVolumeSound(_setting.GlobalSoundVolume);
    }


    public AudioClip GetSoundFx(string nameAudio)
    {
        int i;
        // Some names stand for a family of variants; the int Random.Range excludes its upper
        // bound, so this picks suffix 11 to 13 or 1 to 2.
        switch (nameAudio)
        {
            case "task_task_claim_done":
                i = UnityEngine.Random.Range(11, 14);
                nameAudio = "task_task_claim_done_" + i;
                break;

            case "Popup_Open":
                i = UnityEngine.Random.Range(1, 3);
                nameAudio = "Popup_Open_" + i;
                break;

            default:
                break;
        }

        // Returns null when no clip exists at that path.
        AudioClip clip = Resources.Load<AudioClip>("SoundFx/" + nameAudio);
        return clip;
    }

    public void SetupVolumeMusic(float ivolume)
    {
        if (BgMusic != null)
        {
            BgMusic.volume = ivolume;
        }
    }

    public void SetupVolumeSound(float ivolume)
    {
        // Nothing is stored while Efx is unassigned, so volumeEfx keeps its previous value.
        if (Efx != null)
        {
            volumeEfx = ivolume;
            Efx.volume = ivolume;
        }
    }
    
    
    
    public void OnOffSound(bool isOn)
    {
    }
    public void OnOffMusic(bool isOn)
    {
    }

    public void StopAllMusic()
    {
        _musicStopped = true;
        BgMusic.Stop();
    }

    public void StopAllEfx()
    {
        // Stops effects by deactivating every object tagged "MasSound" that is active; inactive
        // ones are not found.
        GameObject[] objMasSounts = GameObject.FindGameObjectsWithTag("MasSound");
        foreach (GameObject itemMs in objMasSounts)
        {
            itemMs.SetActive(false);
        }
    }

    public void StopAll()
    {
        StopAllMusic();
        StopAllEfx();
    }

    public AudioSource GetLastAudioEfx()
    {
        return Efx;
    }

    private float GetBgMusicVolume()
    {
        return 1f;
    }

    public void PlayBgMusic()
    {
        _musicStopped = false;
        return;
    }

    public void PlayBgMusic(int track)
    {
        _musicStopped = false;
        return;
    }

    /// <summary>
    /// Plays a named clip (resolved like the effects by GetSoundFx) as the background track.
    /// </summary>
    public void PlayBgMusic(string clipName, bool loop)
    {
        _musicStopped = false;
        BgMusic.clip = GetSoundFx(clipName);
        BgMusic.loop = loop;
        if (MusicIsOn)
        {
            BgMusic.Play();
        }
    }

    public AudioSource Play1Time(AudioClip audioClip, int spatialBlend = 1)
    {
        // Returns null when effects are off or the clip is missing, so callers must check the
        // result.
        if (audioClip == null || !SoundIsOn)
        {
            return null;
        }

        // Each call creates a new GameObject at the origin that is destroyed once the clip ends.
        var go = new GameObject("Audio: " + audioClip.name);
        AudioSource aSource = go.AddComponent<AudioSource>();
        aSource.volume = volumeEfx;
        aSource.spatialBlend = spatialBlend;
        Destroy(go, audioClip.length);

        aSource.PlayOneShot(audioClip);
        return aSource;
    }

    /// <summary>
    /// Plays UI effect number index of audioSimpleEfxUIList (click and popup sounds).
    /// </summary>
    public static void PlayEventSound_Static(int index)
    {
        Instance.Play1Time(Instance.audioSimpleEfxUIList[index]);
    }

    public void PlayEfxSkill(string idSkill, float TimeCount = -1)
    {
        return;

    }

    public void PlayNhatDo()
    {
    }

    public void PlayDead()
    {
    }

    public void PlayNpc()
    {
    }

    public void PlayClickUI()
    {
    }

    public void AddClickUI(Button button)
    {
    }

    public void PlayMuaDoCongHien()
    {
    }

    /// <summary>Clip name of the gate's teleport notice (the sources hold no clip of that name).</summary>
    public const string SFX_TELEPORT_NOTICE = "SFX_TELEPORT_NOTICE";
    // Clip names of the mini-game tracks (the sources hold no other name for them).
    public const string MUSIC_MINIGAME = "MUSIC_MINIGAME";
    public const string MUSIC_MINIGAME_VD = "MUSIC_MINIGAME_VD";

    /// <summary>Plays a named clip as the looping background track.</summary>
    public void PlayBgMusic(string clipName)
    {
        PlayBgMusic(clipName, true);
    }
}
