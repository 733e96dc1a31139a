using UnityEngine;

/// <summary>
/// Plays the AudioSource on its object at full volume, or fades it in from 0.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class VolumeTween : MonoBehaviour
{
    private const float TRANSITION_SPEED = 0.1f;
    private AudioSource _source;

    void OnEnable()
    {
        _source = GetComponent<AudioSource>();
    }

    public void PlayAudio()
    {
        _source.volume = 1f;
        _source.Play();
    }

    public void FadeAudioIn(float time = TRANSITION_SPEED)
    {
        TweenVolume tv = UITweener.Begin<TweenVolume>(gameObject, time);
        tv.from = 0f;
        tv.to = 1f;
        _source.volume = 0f;
        _source.Play();
    }
}
