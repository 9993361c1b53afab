/*
 * Central sound-effect player reached through a static handle. Other scripts play sources from
 * audioDictionary by index, and the pause helpers drive a lowpass parameter on the effects mixer.
 * Index 2 is the walk sound, which Movement mutes while the player is off the ground.
 */
using UnityEngine;

using UnityEngine.Audio;

public class soundFXManager : MonoBehaviour 
{
    public static soundFXManager _soundFXManager;
    public AudioSource[] audioDictionary;
    public AudioSource mainMusic;
    public AudioMixer soundfx;


    public void quitApp()
    {
        mainMusic.Stop();
    }

    void Awake()
    {
        // The first instance to wake takes the handle; later instances leave it unchanged.
        if(_soundFXManager == null)
        {
            lock(this)
            {
                _soundFXManager = GetComponent<soundFXManager>();
            }
        }
    }

    public void WalkEnable()
    {
        audioDictionary[2].mute = false;
    }
    public void WalkDisable()
    {
        audioDictionary[2].mute = true;
    }


	void Start ()
    {
	
	}
    public void Death()
    {
        MusicSelector._musicSelector.stopClip();
    }
    public void pauseMusic()
    {
        soundfx.SetFloat("lowpassFX", 271f);
    }
    public void unpauseMusic()
    {
        soundfx.SetFloat("lowpassFX", 5000f);
    }
    public void playSound(int soundId)
    {
        audioDictionary[soundId].Play();
    }
    public void playSound(int soundId , bool loopit)
    {
        audioDictionary[soundId].loop = loopit;
        audioDictionary[soundId].Play();
    }

    public void stopSound(int soundId)
    {
        // Only clears looping, so the current playback finishes its clip rather than stopping at
        // once.
        audioDictionary[soundId].loop = false;
    }

}
