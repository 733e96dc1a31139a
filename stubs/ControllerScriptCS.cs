// Stand-in for the game's player controller, which isn't part of these files: its Start reapplies the
// chosen character, and here only says so.
using UnityEngine;

public class ControllerScriptCS : MonoBehaviour
{
	public void Start()
	{
		print("Player controller on " + name + " reapplies the character");
	}
}
