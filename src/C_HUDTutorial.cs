/*
 * Tutorial panel. The line sprite starts hidden; OnLineDisplay shows it for two seconds, then
 * hides it and restarts the hand tween from its beginning. OnClose returns to the main menu.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTutorial : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDTutorial I = null;
    public GameObject lineSprite;
    public TweenPosition handTween;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

    void Start()
    {
        lineSprite.SetActive(false);
    }

    public void OnClose()
    {
        UIManager.I.FadeInContainers(new PanelTween[] { C_HUDMainMenu.I.PT });
        UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDTutorial.I.PT });
    }

    public void OnLineDisplay()
    {
        lineSprite.SetActive(true);
        StartCoroutine(WaitToDisplayLine());
    }

    IEnumerator WaitToDisplayLine()
    {
        // Waits two seconds of scaled time, so a timeScale of zero keeps the line shown.
        yield return new WaitForSeconds(2f);
        lineSprite.SetActive(false);
        handTween.ResetToBeginning();
        handTween.PlayForward();
    }
}
