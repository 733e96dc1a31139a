/*
 * Level-select button. Start gathers its lock and star sprites by child name and waits until
 * C_HUDLevels has stored its defaults. It then shows the lock and as many stars as the stored
 * rating, and reports in through maxLevelCounter. Its level number is the text after the first
 * dash in its name, and a click passes that number to GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelButton : MonoBehaviour {

	public GameObject lockSprite;
	public List<GameObject> levelRateSprites = new List<GameObject>();
	
	IEnumerator Start () 
	{
		UISprite[] tempLrSprites = GetComponentsInChildren<UISprite>();
		for(int i = 0; i< tempLrSprites.Length; i++)
		{
			// Star objects contain Sprite- in their name; the button's own sprite is excluded.
			if(tempLrSprites[i].gameObject.name.Contains("Sprite-") && tempLrSprites[i].gameObject != this.gameObject)
			{
				levelRateSprites.Add(tempLrSprites[i].gameObject);
			}
			if(tempLrSprites[i].gameObject.name == "Sprite")
			{
				lockSprite = tempLrSprites[i].gameObject;
			}
		}

        while (!C_HUDLevels.I.buttonsInitialized)
        {
            yield return new WaitForEndOfFrame();
        }

		bool myLevelLocked = C_HUDLevels.I.GetGameLevelUnLocked(GetButtonLevel());
		int myLevelRating = C_HUDLevels.I.GetGameLevelRating(GetButtonLevel());

		if(lockSprite != null)
		{
			lockSprite.SetActive(myLevelLocked);
		}

		// The stars start active, so they are cleared first, as SetLevelGroupRateState does.
		for(int t = 0; t< levelRateSprites.Count; t++) 
		{
			levelRateSprites[t].SetActive(false);
		}

		for(int t = 0; t< (myLevelRating); t++) 
		{
			levelRateSprites[t].SetActive(true);
		}
        C_HUDLevels.I.maxLevelCounter++;
	}
	
	public int GetButtonLevel()
	{
		// A name such as Button-12 yields 12; a name without a dash throws.
		string[] tempSplitString =  gameObject.name.Split('-');
		int buttonLevelNumber = int.Parse(tempSplitString[1]);
		return buttonLevelNumber;
	}
	
	public void OnClickedLevelButton()
	{
		int buttonLevelNumber = GetButtonLevel();
		GameManager.I.LoadByLevelNumber(buttonLevelNumber, gameObject);
	}
}
