/*
 * Scene-wide panel switcher reached through the static I. It fades groups of PanelTweens and keeps
 * a stack of groups: ContainersToGoBackToLater pushes one, and GoBack fades out every PanelTween,
 * fades the top group in and pops it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIManager : MonoBehaviour
{
	public static UIManager I = null;

	void OnEnable()
	{
		I = this;
	}
    public List<List< PanelTween>> LastWindows = new List<List<PanelTween>>();

    public void GoBack()
    {
        // An empty stack means there is nothing to go back to, and no panel is touched.
        if (LastWindows.Count <= 0)
            return;

        foreach (PanelTween pt in FindObjectsOfType(typeof(PanelTween)))
        {
            pt.FadeContainerOut();
        }

        // Fading in after the global fade-out stops these panels' out tweens, so only this group
        // ends up visible.
        foreach (PanelTween pt2 in LastWindows[LastWindows.Count - 1])
        {
            print("Dequeing to " + pt2.name + " with new index " + LastWindows.Count);
            pt2.FadeContainerIn();    
        }

        LastWindows.RemoveAt(LastWindows.Count - 1);
    }

    public void ContainersToGoBackToLater(params PanelTween[] panelTween)
    {
        LastWindows.Add(panelTween.ToList());
    }
    public void FadeInContainers(params PanelTween[] panels)
    {
        foreach(PanelTween pt in panels)
            pt.FadeContainerIn(); 
    }

    public void FadeOutContainerWithTime(PanelTween panel, float fadeTime)
    {
        panel.FadeContainerOutWithTime(fadeTime);
    }

    public void FadeOutContainers(params PanelTween[] panels)
    {
        foreach (PanelTween pt in panels)
            pt.FadeContainerOut();
    }

    public void FadeOutAllContainers()
    {
        foreach(PanelTween pt in FindObjectsOfType(typeof(PanelTween)))
        {
            pt.FadeContainerOut();
        }
    }
}
