using UnityEngine;

/// <summary>
/// One entry of the sound manager's list: a named clip that plays through the source handed to it.
/// </summary>
[System.Serializable]
public class Sound
{
    public string m_name;
    public AudioClip m_clip;

    private AudioSource m_source;

    public void SetSource(AudioSource source)
    {
        m_source = source;
        m_source.clip = m_clip;
    }

    public void Play()
    {
        m_source.Play();
    }

    public void Stop()
    {
        m_source.Stop();
    }

    public bool IsPlaying()
    {
        return m_source.isPlaying;
    }
}
