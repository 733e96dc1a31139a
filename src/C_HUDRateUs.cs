/*
 * Rate-us panel: each link button opens an external page in the browser and then closes the panel,
 * which fades it out and brings back the level-select panel.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDRateUs : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDRateUs I = null;
    [HideInInspector]
    public int rateUsCounter;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

    public void ClickedMoreGames()
    {
        Application.OpenURL("http://www.obtavik.com");
        OnClickedClose();
    }

    public void ClickedRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.obtavik.mazeslider");
        OnClickedClose();
    }

    /// <summary>
    /// Returns to C_HUDLevels' panel, not to the main menu as the other close handlers do.
    /// </summary>
    public void OnClickedClose()
    {
        UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDRateUs.I.PT });
        UIManager.I.FadeInContainers(new PanelTween[] { C_HUDLevels.I.PT });
    }
}
