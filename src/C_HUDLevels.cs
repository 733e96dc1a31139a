/*
 * Drives the level-select panel. It collects the child level buttons, orders them by the number in
 * their names, writes first-run defaults to PlayerPrefs, and wraps the per-level lock, rating and
 * streak keys. Each LevelButton waits for buttonsInitialized, applies its stored state and raises
 * maxLevelCounter. The coroutine here waits for that count to reach maxLevels, then shows only the
 * first tab and enables the toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDLevels : MonoBehaviour
{
    [HideInInspector]
    public PanelTween PT;
	public static C_HUDLevels I = null;

	[HideInInspector]
	public List<GameObject> levelButtons = new List<GameObject>(); 
	public int setDefaultLocked;
    [HideInInspector]
    public bool buttonsInitialized;
    /// <summary>
    /// Each LevelButton raises this once after drawing its lock and stars; it is compared with
    /// maxLevels.
    /// </summary>
    [HideInInspector]
    public int maxLevelCounter;

    private int maxLevels;
    private UIToggle[] tempToggles;
    private TabContents[] tempTabContents;

    void OnEnable()
    {
		I = this;
        PT = GetComponent<PanelTween>();
    }

    void Awake()
    {
        buttonsInitialized = false;
        maxLevelCounter = 0;
    }

    void Start()
	{
		UIButton[] tempLevelButtons = GetComponentsInChildren<UIButton>();
		tempToggles = GetComponentsInChildren<UIToggle>();
		tempTabContents = GetComponentsInChildren<TabContents>();
		for(int i = 0; i< tempLevelButtons.Length; i++)
		{
			levelButtons.Add(tempLevelButtons[i].gameObject);
		}

		maxLevels = levelButtons.Count;

		// Sorts by the digits after the seventh character, e.g. Button-12 gives 12, so Button-2
		// precedes Button-10 unlike a string sort.
		levelButtons = levelButtons.OrderBy(go=>int.Parse(go.name.Substring(7))).ToList();

		// GetInt gives 0 for a missing key, so the defaults are written only on the first run and
		// never overwrite saved progress.
		if(PlayerPrefs.GetInt("locked") == 0)
		{
			PlayerPrefs.SetInt("locked", 1);
			for(int i = 0; i<levelButtons.Count; i++)
			{
				LevelButton tempLevelButtonScript = levelButtons[i].GetComponent<LevelButton>();
				int buttonLevel = tempLevelButtonScript.GetButtonLevel();
				SetValuesDefault(buttonLevel);
			}
		}
        buttonsInitialized = true;
        StartCoroutine(SetToggleContentsDefault());
	}

    IEnumerator SetToggleContentsDefault()
    {
        while (maxLevelCounter < maxLevels)
        {
            yield return new WaitForEndOfFrame();
        }
		// Runs once every button has reported: only tab 0 stays active, then the toggles are
		// switched on.
		for(int i = 0; i < tempTabContents.Length; i++)
		{
			if(i != 0)
			{
				tempTabContents[i].gameObject.SetActive(false);
			}
			else
			{
				tempTabContents[0].gameObject.SetActive(true);
			}
		}
		for(int i = 0; i < tempToggles.Length; i++)
		{
			tempToggles[i].enabled = true;
		}
    }

    public int GetMaxLevels()
    {
        return maxLevels;
    }

	//helper functions
	public void SetGameLevelUnLocked(int levelNumber)
	{
		// Stores false, which the lock-sprite code passes to SetActive, so the lock is hidden.
		PlayerPrefsX.SetBool("level" + levelNumber, false);
	}
	
	public bool GetGameLevelUnLocked(int levelNumber)
	{
		return PlayerPrefsX.GetBool("level" + levelNumber);
	}
	
	public void SetLevelGroupLockState()
	{
		for(int i = 0; i< levelButtons.Count; i++)
		{
			if(levelButtons[i].gameObject.activeSelf)
			{
				LevelButton tempLevelButtonScript = levelButtons[i].GetComponent<LevelButton>();
				int buttonLevel = tempLevelButtonScript.GetButtonLevel();
				tempLevelButtonScript.lockSprite.SetActive(GetGameLevelUnLocked(buttonLevel));
			}
		}
	}
	
	public void SetLevelGroupRateState()
	{
		for(int i = 0; i< levelButtons.Count; i++)
		{
			if(levelButtons[i].gameObject.activeSelf)
			{
				
				LevelButton tempLevelButtonScript = levelButtons[i].GetComponent<LevelButton>();
				int levelScore = GetGameLevelRating(tempLevelButtonScript.GetButtonLevel());
				// Clears all three stars, then shows as many as the stored rating: a rating of 2
				// turns on stars 0 and 1.
				for(int t = 0; t< 3; t++) 
				{
					tempLevelButtonScript.levelRateSprites[t].SetActive(false);
				}
				
				for(int t = 0; t< (levelScore); t++) 
				{
				 	tempLevelButtonScript.levelRateSprites[t].SetActive(true);
				}
			}
		}

	}
	
	public void SetGameBestStreak(int bestStreak)
	{
		PlayerPrefs.SetInt("streak", bestStreak);
	}
	
	public int GetGameBestStreak()
	{
		return PlayerPrefs.GetInt("streak");
	}
	
	public void SetGameLevelRating(int levelNumber, int levelScore)
	{
		PlayerPrefs.SetInt("level" + levelNumber + "score", levelScore);
	}
	
	public int GetGameLevelRating(int levelNumber)
	{
		return PlayerPrefs.GetInt("level" + levelNumber + "score");
	}

	/// <summary>
	/// Level 0 gets false (lock hidden) and every other level gets true (lock shown); the rating is
	/// set to 3 and the best streak to 0.
	/// </summary>
	public void SetValuesDefault(int levelNumber)
	{
		if(levelNumber == 0) 
		{
			PlayerPrefsX.SetBool("level" + levelNumber , false);
		}
		else
		{
			PlayerPrefsX.SetBool("level" + levelNumber , true);
		}
		PlayerPrefs.SetInt("level" + levelNumber + "score" , 3);
		PlayerPrefs.SetInt("streak", 0);
	}
}
