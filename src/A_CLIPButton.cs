using UnityEngine;

[RequireComponent(typeof(VolumeTween))]
public class A_CLIPButton : MonoBehaviour
{
    [HideInInspector]
    public VolumeTween VT;
	public static A_CLIPButton I = null;

	void OnEnable()
	{
		I = this;
        // VT stays null until the object is first enabled.
        VT = GetComponent<VolumeTween>();
    }
}
