/*
 * Message panel that writes text into its first child UILabel; the label is found in Start, so
 * SetMessageText works only after Start has run.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMessages : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDMessages I = null;
    private UILabel label;

	void OnEnable()
	{
		I = this;
        PT = GetComponent<PanelTween>();
    }

    void Start()
	{
		label = GetComponentInChildren<UILabel>();
	}

    public void SetMessageText(string txt)
    {
        label.text = txt;
    }
}
