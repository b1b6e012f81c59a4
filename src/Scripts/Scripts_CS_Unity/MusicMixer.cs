/*
 * Plays a random playlist. The static Play and Stop set a flag on the instance that GetInstance
 * finds. While the flag is set and the source is idle, each Update picks a random clip, different
 * from the last one when the playlist has two or more clips.
 */
using UnityEngine;
using System;

[Serializable]
public class MusicMixer : MonoBehaviour {
	
	[NonSerialized]
    public static MusicMixer s_instance;
    public  bool m_autoStart;
    public  AudioClip[] m_playlist;

    protected int m_currentIndex;
    protected bool m_isPlaying;
    protected bool m_enablePlaylist;

    public MusicMixer() {
        m_currentIndex = -1;
        m_enablePlaylist = true;
    }

    public virtual void Start() {
        // Adds the AudioSource that Update and Stop use; looping is off, so the end of each clip
        // triggers the next pick.
        gameObject.AddComponent("AudioSource");
        audio.loop = false;
        if (m_autoStart) {
            Play();
        }
    }

    public virtual void Update() {
        if (!audio || !m_enablePlaylist) return;

        if (m_isPlaying) {
            if (!audio.isPlaying) {
                int randIndex = -1;
                // With an empty playlist, Range(0, 0) returns 0, and the bounds check below then
                // skips playback.
                do {
                    randIndex = UnityEngine.Random.Range(0, m_playlist.Length);
                }while (m_playlist.Length > 1 && randIndex == m_currentIndex);

                if (randIndex >= 0 && randIndex < m_playlist.Length) {
                    m_currentIndex = randIndex;
                    audio.clip = m_playlist[m_currentIndex];
                    audio.Play();
                }
            }
        }
        else {
            audio.Stop();
        }
    }

    public virtual void EnablePlaylist(bool tf) {
        m_enablePlaylist = tf;
    }

    public static MusicMixer GetInstance() {
        if (!s_instance) {
            s_instance = FindObjectOfType(typeof(MusicMixer)) as MusicMixer;
        }
        return s_instance;
    }

    public static void Play() {
        MusicMixer instance = GetInstance();
        instance.m_isPlaying = true;
    }

    public static void Stop() {
        MusicMixer instance = GetInstance();
        instance.m_isPlaying = false;
        instance.audio.Stop();
    }
}
