// The engine's stand-in: sprites, UI and sound; nothing is drawn and nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool loop;
        public bool isPlaying;
        internal float playedAt;

        public void Play()
        {
            isPlaying = true;
            playedAt = Time.time;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        public Color color;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        /// <summary>Stand-in only: the snapshot last transitioned to, for the host.</summary>
        public AudioMixerSnapshot snapshot;
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer;

        public void TransitionTo(float timeToReach)
        {
            audioMixer.snapshot = this;
        }
    }
}
