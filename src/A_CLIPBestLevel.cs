using UnityEngine;

[RequireComponent(typeof(VolumeTween))]
public class A_CLIPBestLevel : MonoBehaviour
{
    [HideInInspector]
    public VolumeTween VT;
	public static A_CLIPBestLevel I = null;

	void OnEnable()
	{
		// Each enable overwrites I, so it names the last instance enabled.
		I = this;
        VT = GetComponent<VolumeTween>();
    }
}
