using UnityEngine;

/// <summary>
/// Plays the game's sounds by name at a point; an unknown name plays nothing.
/// </summary>
public class audioController : MonoBehaviour
{

    public AudioClip[] sounds;

    public void PlaySound(string soundName, Vector3 position, float volume)
    {
        foreach (AudioClip sound in sounds)
        {
            if (sound.name == soundName)
            {
                AudioSource.PlayClipAtPoint(sound, position, volume);
            }
        }
    }
}
