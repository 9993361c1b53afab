/*
 * Plays background music on the attached AudioSource and switches tracks with mixer snapshot fades
 * timed to a 64 bpm beat. applyMusic starts a fade-out and records the wanted clip. afterMusicLoad
 * then either swaps to that clip or only restores volume, after a 0.2 s delay. The pause methods
 * move a mixer lowpass parameter between a muffled and an open value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;

public class MusicSelector : MonoBehaviour
{
    public static MusicSelector _musicSelector;

    private AudioSource musicAudio;

    public AudioClip[] music = new AudioClip[6];
    public AudioMixerSnapshot normal;
    public AudioMixerSnapshot fadeout;
    public AudioMixer MasterMusicMixer;
    private float m_TransitionIn;
    private float m_TransitionOut;
    private float m_bpm = 64;
    /// <summary>
    /// Seconds per beat: 60 / 64 = 0.9375, so fade-in takes one beat and fade-out four beats (3.75
    /// s).
    /// </summary>
    private float m_QuarterNote;

    private int m_clipNumber = 0;
    /// <summary>
    /// Clip now loaded; reset sets it to -1 so the next afterMusicLoad reloads and restarts even
    /// the same clip.
    /// </summary>
    private int m_PrevClipNo = 0;

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void stopClip()
    {
        musicAudio.Stop();
    }
    public void StartClip()
    {
        musicAudio.Play();
    }
    void Awake()
    {
        _musicSelector = GetComponent<MusicSelector>();
    }
    void Start()
    {
        musicAudio = GetComponent<AudioSource>();
        m_QuarterNote = 60 / m_bpm;

        m_TransitionIn = m_QuarterNote;
        m_TransitionOut = (m_QuarterNote * 4);
        musicAudio.clip = music[m_clipNumber];
        normalMusic();
    }

    public void reset()
    {
        m_PrevClipNo = -1;
    }
    public void afterMusicLoad()
    {
        if(m_PrevClipNo != m_clipNumber)
        {
            musicAudio.Stop();
            musicAudio.clip = music[m_clipNumber];
            // Waits 0.2 s before fading back in and starting playback of the new clip.
            Invoke("normalizeMusic",.2f);
            m_PrevClipNo = m_clipNumber;
        }
        else if (m_PrevClipNo == m_clipNumber)
        {
            Invoke("returnvolume", .2f);
        }
        
    }

    IEnumerator normalizeMusic()
    {
        normalMusic();
        return null;
    }

    IEnumerator returnvolume()
    {
        returnVol();
        return null;
    }

    public void applyMusic(int clipNo)
    {
        fademusic();
        m_clipNumber = clipNo;
    }

    public void pauseMusic()
    {
        MasterMusicMixer.SetFloat("lowpass", 271f);
    }
    public void unpauseMusic()
    {
        MasterMusicMixer.SetFloat("lowpass", 5000f);
    }
    void fademusic()
    {
        fadeout.TransitionTo(m_TransitionOut);
    }
    void normalMusic()
    {
        normal.TransitionTo(m_TransitionIn);
        musicAudio.Play();
    }

    public void returnVol()
    {
        normal.TransitionTo(m_TransitionIn);
    }
}
