using UnityEngine;

/// <summary>
/// Plays the background music: _musicName is the music playing.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public string _musicName;

    public void PlayMusic(string musicName)
    {
        _musicName = musicName;
    }
}
