/*
 * Title logo panel that only exposes its PanelTween through the static I.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTitleLogo : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDTitleLogo I = null;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }
}
