/*
 * Plays named sounds from pre-built pools so that the same clip can overlap. Awake creates
 * poolSize AudioSources per Sound entry, each on its own new GameObject, and PlaySound reuses the
 * first idle one at the requested position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public List<Sound> sounds;
    public int poolSize = 5;
    
    [Serializable]
    public class Sound
    {
        public string name;
        public AudioClip clip;
        [Range(0f, 1f)]
        public float volume = 1f;
        [Range(0.1f, 3f)]
        public float pitch = 1f;
        public bool loop;
    }

    /// <summary>
    /// Maps each Sound name to its sources; a repeated name makes Add in Awake throw.
    /// </summary>
    private Dictionary<string, List<AudioSource>> audioPools;
    
    void Awake()
    {
        audioPools = new Dictionary<string, List<AudioSource>>();
        foreach (Sound sound in sounds)
        {
            List<AudioSource> pool = new List<AudioSource>();
            for (int i = 0; i < poolSize; i++)
            {
                // Each source gets its own GameObject so that it can be moved to wherever its
                // sound plays without affecting the others.
                AudioSource audioSource = new GameObject().AddComponent<AudioSource>();
                audioSource.clip = sound.clip;
                audioSource.volume = sound.volume;
                audioSource.pitch = sound.pitch;
                audioSource.loop = sound.loop;
                pool.Add(audioSource);
            }
            audioPools.Add(sound.name, pool);
        }
    }

    public void PlaySound(string soundName, Vector3 position)
    {
        if (audioPools.TryGetValue(soundName, out List<AudioSource> audioSources))
        {
            // With poolSize 5, a sixth simultaneous request for one name finds no idle source, and
            // the request is only logged.
            AudioSource audioSource = audioSources.FirstOrDefault(audioSource => !audioSource.isPlaying);
            if (audioSource != null)
            {
                audioSource.transform.position = position;
                audioSource.Play();
            }
            else
            {
                Debug.LogWarning($"All instances of sound '{soundName}' are already playing.");
            }
        }
        else
        {
            Debug.LogWarning($"Sound '{soundName}' not found in AudioManager.");
        }
    }

    /// <summary>
    /// Waits delay seconds, then destroys the given object.
    /// </summary>
    private IEnumerator DestroyAudioObject(UnityEngine.Object audioObject, float delay)
    {
        yield return new WaitForSeconds(delay);
        Destroy(audioObject);
    }
}
