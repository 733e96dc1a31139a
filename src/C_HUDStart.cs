/*
 * Start-screen panel; DisplayCharacterSelect swaps it for the character-select panel with fades
 * and activates GameManager's menuCritters object.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDStart : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDStart I = null;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

	public void DisplayCharacterSelect()
	{
		UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDStart.I.PT });
		UIManager.I.FadeInContainers(new PanelTween[] { C_HUDCharacterSelect.I.PT });
        GameManager.I.menuCritters.SetActive(true);
    }
}
