using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager I = null;

	void OnEnable()
	{
		I = this;
	}

    /// <summary>
    /// With no arguments the params array is empty and nothing plays.
    /// </summary>
    public void PlayAudios(params VolumeTween[] audios)
    {
        foreach (VolumeTween vt in audios)
            vt.PlayAudio();
    }

    public void FadeInAudios(params VolumeTween[] audios)
    {
        foreach (VolumeTween vt in audios)
            vt.FadeAudioIn();
    }

    /// <summary>
    /// Mutes every AudioSource in the scene.
    /// </summary>
    public void DisableAllAudios()
    {
        foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource)))
            source.mute = true;
    }

    public void EnableAllAudios()
    {
        foreach (AudioSource source in FindObjectsOfType(typeof(AudioSource)))
            source.mute = false;
    }
}
