/*
 * Pause panel whose DisplayHome fades out the pause and game panels, fades in the main menu, and
 * loads the scene at build index 0.
 */
using UnityEngine;

public class C_HUDPauseMenu : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
    public static C_HUDPauseMenu I = null;

    void OnEnable()
    {
        I = this;
        PT = GetComponent<PanelTween>();
    }

    public void DisplayHome()
    {
        UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDPauseMenu.I.PT, C_HUDGame.I.PT });
        UIManager.I.FadeInContainers(new PanelTween[] { C_HUDMainMenu.I.PT });
		Application.LoadLevel(0);
    }
}
