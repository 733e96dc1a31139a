using UnityEngine;

public class C_HUDSettings : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDSettings I = null;

	void OnEnable()
    {
		I = this;
        PT = GetComponent<PanelTween>();
    }

    /// <summary>
    /// Fades the main menu in and this panel out together.
    /// </summary>
    public void OnCloseSettings()
    {
        UIManager.I.FadeInContainers(new PanelTween[] { C_HUDMainMenu.I.PT });
        UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDSettings.I.PT });
    }
}
