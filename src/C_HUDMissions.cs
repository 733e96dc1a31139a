using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMissions : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDMissions I = null;

    void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

    /// <summary>
    /// Fades the main menu in and this panel out, both over the default 0.1 s.
    /// </summary>
    public void OnCloseMissions()
    {
        UIManager.I.FadeInContainers(new PanelTween[] { C_HUDMainMenu.I.PT });
        UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDMissions.I.PT });
    }
}
