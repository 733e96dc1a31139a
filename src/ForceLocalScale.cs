/*
 * Pins the object's local scale to newLocalScale, undoing any other change on the next Update.
 */
using UnityEngine;

public class ForceLocalScale : MonoBehaviour
{
    public Vector3 newLocalScale;

	void Start ()
	{
        transform.localScale = newLocalScale;
	}
	
	void Update ()
	{
        if (transform.localScale != newLocalScale)
        {
            transform.localScale = newLocalScale;
        }
	}
}
