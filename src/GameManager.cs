using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager I = null;
	public GameObject menuCritters;
	[HideInInspector]
	public int GameLevel;

	void OnEnable()
	{
		I = this;
	}

	/// <summary>
	/// A level whose button shows its lock does not start. Otherwise the level select gives way to
	/// the game and the level number, and GoBack returns to it.
	/// </summary>
	public void LoadByLevelNumber(int levelNumber, GameObject levelButton)
	{
		if(levelButton.GetComponent<LevelButton>().lockSprite.activeSelf)
		{
			return;
		}
		GameLevel = levelNumber;
		C_HUDShowLevel.I.SetGameLevel(levelNumber);
		UIManager.I.ContainersToGoBackToLater(new PanelTween[] { C_HUDLevels.I.PT });
		UIManager.I.FadeOutContainers(new PanelTween[] { C_HUDLevels.I.PT });
		UIManager.I.FadeInContainers(new PanelTween[] { C_HUDGame.I.PT, C_HUDShowLevel.I.PT });
	}
}
