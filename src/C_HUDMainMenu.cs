using UnityEngine;

/// <summary>
/// Main menu panel. Other panels fade it in and out through its PanelTween.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMainMenu : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDMainMenu I = null;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }
}
