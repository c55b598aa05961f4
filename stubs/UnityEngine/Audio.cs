// Stand-in for the game engine (UnityEngine): audio holders (AudioClip, AudioSource, AudioListener) that keep what is set on them; no sound.
using System;

namespace UnityEngine
{
    /// <summary>
    /// AudioClip and AudioSource only keep values: Play records Time.time, and isPlaying turns
    /// false once a non-looping clip's length has passed, while PlayOneShot, PlayClipAtPoint and
    /// the delays do nothing, unlike the engine, which plays sound.
    /// </summary>
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;
        public bool isReadyToPlay { get { return true; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    /// <summary>Holds its clip and settings; Play marks it playing until the clip's length has passed (a clip of no length plays until stopped unless looping is off).</summary>
    public class AudioSource : Behaviour
    {
        bool m_playing;
        float m_startTime;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool isPlaying
        {
            get
            {
                if (m_playing && !loop && clip != null && clip.length > 0f && Time.time - m_startTime >= clip.length) m_playing = false;
                return m_playing;
            }
        }
        public void Play() { m_playing = true; m_startTime = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_playing = false; }
        public void Pause() { m_playing = false; }
        public void UnPause() { m_playing = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
