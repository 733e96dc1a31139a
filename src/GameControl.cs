/*
 * Finds the Player object's ControllerScriptCS at Start so the character can be reapplied by
 * rerunning its Start. Also loads a scene chosen from GameManager's level number.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

	private ControllerScriptCS hControllerScriptCS;

	void Start () {
		hControllerScriptCS = (ControllerScriptCS)GameObject.Find ("Player").GetComponent(typeof(ControllerScriptCS));
	}
	
	public void SwapOutCharacters() {
        hControllerScriptCS.Start();
    }

	public void SwapOutLevels() {
        // Levels map out of order: 2 loads Scene_4, 3 loads Scene_2 and 4 loads Scene_3; any other
        // value loads nothing.
        switch (GameManager.I.GameLevel)
        {
            case 1:
                Application.LoadLevel("Scene_1");
                break;
            case 2:
                Application.LoadLevel("Scene_4");
                break;
            case 3:
                Application.LoadLevel("Scene_2");
                break;
            case 4:
                Application.LoadLevel("Scene_3");
                break;
        }
    }	
}
