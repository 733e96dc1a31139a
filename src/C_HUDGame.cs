using UnityEngine;

/// <summary>
/// In-game panel. Other panels fade it in and out through its PanelTween.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDGame : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDGame I = null;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }
}
