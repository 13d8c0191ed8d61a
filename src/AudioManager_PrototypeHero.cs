/*
 * Keeps one scene-wide instance that owns an Inspector-set array of Sound entries and lets callers
 * play, stop or query them by name through that static instance. At Start each entry gets its own
 * child GameObject carrying a new AudioSource, which is handed to the entry. Every lookup scans
 * the array in order and acts on the first entry that qualifies.
 */
using UnityEngine;

public class AudioManager_PrototypeHero : MonoBehaviour
{
    public static AudioManager_PrototypeHero instance;

    [SerializeField]
    private Sound[] m_sounds;

    private void Awake()
    {
        // A second manager only logs an error; instance keeps pointing at the first one.
        if (instance != null) 
        {
            Debug.LogError("More than one AudioManger in scene");
            return;
        }

        instance = this;
    }

    void Start()
    {
        for (int i = 0; i < m_sounds.Length; i++)
        { 
            // Entry 2 named Jump gives a child called Sound_2_Jump, so the index keeps child names
            // distinct even when entries share a name.
            GameObject _go = new GameObject("Sound_" + i + "_" + m_sounds[i].m_name);
            _go.transform.SetParent(transform);
            m_sounds[i].SetSource(_go.AddComponent<AudioSource>());
        }
    }

    public void PlaySound(string name) 
    {
        for (int i = 0; i < m_sounds.Length; i++)
        {
            // Only the first entry with a matching name is played; a miss falls through to the
            // warning.
            if (m_sounds[i].m_name == name)
            {
                m_sounds[i].Play();
                return;
            }
        }

        Debug.LogWarning("AudioManager: Sound name not found in list: " + name);
    }

    public void StopSound(string name) 
    {
        for (int i = 0; i < m_sounds.Length; i++)
        {
            // Matching entries that are not playing are skipped, so with duplicate names the first
            // playing one is stopped; an unknown name does nothing.
            if (m_sounds[i].m_name == name && m_sounds[i].IsPlaying() ) 
            {
                m_sounds[i].Stop();
                return;
            }
        }

    }

    public bool IsPlaying(string name)
    {
        for (int i = 0; i < m_sounds.Length; i++)
        {
            // True if any entry with this name is playing.
            if (m_sounds[i].m_name == name && m_sounds[i].IsPlaying()) 
            {
                return true;
            }
        }

        return false;
    }
}
