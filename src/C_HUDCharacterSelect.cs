using UnityEngine;

/// <summary>
/// Character-select panel. Other panels fade it in and out through its PanelTween.
/// </summary>
[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDCharacterSelect : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDCharacterSelect I = null;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }
}
