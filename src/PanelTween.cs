/*
 * Fades one UIWidget's alpha with NGUI TweenAlpha tweens. Every fade first disables the previous
 * tween so only one runs, and it starts from the current alpha. Each fade registers
 * CheckEnablePanel to run at the finish, which disables the widget at alpha 0 and keeps it on
 * otherwise. The widget is fetched on enable and again after a scene load.
 */
using UnityEngine;
using System.Linq;

public class PanelTween : MonoBehaviour
{
    /// <summary>
    /// Default fade duration in seconds, passed to UITweener.Begin.
    /// </summary>
    private const float TRANSITION_SPEED = 0.1f;
    private UIWidget _container;
    private TweenAlpha _ta;

    void OnEnable()
    {
        _container = GetComponent<UIWidget>();
    }

    /// <summary>
    /// Runs at tween end: a fade to 0 leaves the widget disabled, and a fade to 1 leaves it
    /// enabled.
    /// </summary>
    void CheckEnablePanel()
    {
        _container.enabled = Alpha > 0;
    }

    void OnLevelWasLoaded()
    {
        _container = GetComponent<UIWidget>();
    }

    public bool IsVisible
    {
        get { return _container.alpha > 0; }
    }

    public float Alpha
    {
        get { return _container.alpha; }
        set { _container.alpha = value; }
    }

    public void SetAlpha(float alpha)
    {
        StopIfRunning();
        _container.alpha = alpha;
        CheckEnablePanel();
    }

    public void FadeContainerToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        // Enabled before tweening so that a panel disabled at alpha 0 can fade back in.
        _container.enabled = true;
        StopIfRunning();
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = targetAlpha;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to =  1f;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0f;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);     
    }

    public void FadeContainerOutWithTime(float time)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0f;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }
    public void FadeContainerOutIn()
    {
        // Snaps to 0 first, so the panel always fades from fully hidden.
        SetAlpha(0);
        FadeContainerIn(TRANSITION_SPEED);
    }

    private void StopIfRunning()
    {
        if (_ta != null)
           _ta.enabled  = false;
    }


    public static void FadeInContainers(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
        {
            pt.FadeContainerIn(TRANSITION_SPEED);
        }
    }

    public static void FadeOutContainers(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
        {
            pt.FadeContainerOut(TRANSITION_SPEED);
        }
    }
}
