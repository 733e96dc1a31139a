/*
 * Sound toggle: each click plays the button sound, then alternates between disabling all audio
 * with the off sprite shown and re-enabling audio with the sprite hidden.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDVolumeOnOff : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDVolumeOnOff I = null;
	/// <summary>
	/// Starts false, so the first click turns sound off.
	/// </summary>
	private bool toggle;
	public GameObject offSprite;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

	void Start()
	{
		offSprite.SetActive(false);
	}

	public void ToggleAudioVolume()
	{
		toggle = !toggle;
		AudioManager.I.FadeInAudios(new VolumeTween[] { A_CLIPButton.I.VT });
		if(toggle) 
		{
			OnVolumeOff();
		}
		else
		{
			OnVolumeOn();
		}
	}

	private void OnVolumeOn()
	{
		AudioManager.I.EnableAllAudios();
		offSprite.SetActive(false);
	}

	private void OnVolumeOff()
	{
		AudioManager.I.DisableAllAudios();
		offSprite.SetActive(true);
	}
}
