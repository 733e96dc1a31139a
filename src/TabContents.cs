/*
 * Marker that C_HUDLevels finds by type to show or hide tab pages.
 */
using UnityEngine;

public class TabContents : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
