/*
 * Panel showing the current level number; SetGameLevel writes the integer as text into the
 * assigned label.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowLevel : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDShowLevel I = null;
	public UILabel childGameLevelDigits;

	void OnEnable()
	{	
		I = this;
        PT = GetComponent<PanelTween>();
    }

	public void SetGameLevel(int level)
	{
		childGameLevelDigits.text = level.ToString();
	}
}
