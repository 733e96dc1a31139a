/*
 * Shows the best streak: Start copies the stored value from C_HUDLevels into the label and sets
 * the panel's horizontal scale to 0.8. TriggerButtonAnimation plays the attached animation and a
 * sound. A coroutine then waits for the clip to finish and puts back the scale Start set.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowBestStreak : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDShowBestStreak I = null;
    public UILabel gameStreakDigit;
    Animation animButton;

	void OnEnable()
    {
		I = this;
        PT = GetComponent<PanelTween>();

		if(gameStreakDigit == null)
		{
			Debug.LogError("Please drag and drop your Best Streak UILabel");
		}
    }

    void Start()
    {
		// Relies on C_HUDLevels.I having been set by that panel's OnEnable.
		gameStreakDigit.text = C_HUDLevels.I.GetGameBestStreak().ToString();
        animButton = GetComponent<Animation>();
        transform.localScale = new Vector3(0.8f, 1f, 1f);
    }

	public void SetGameBestStreak(int amount)
	{
		gameStreakDigit.text = amount.ToString();
	}

    public void TriggerButtonAnimation()
    {
        animButton.Play();
        AudioManager.I.PlayAudios(new VolumeTween[] { A_CLIPBestLevel.I.VT });
        StartCoroutine(RewindAnim());
    }

    IEnumerator RewindAnim()
    {
        while (animButton.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        transform.localScale = new Vector3(0.8f, 1f, 1f);
    }
}
