// The start: it does Unity's part for the menu scripts. It builds the menu scene, runs its frames, calls
// the scripts' public methods for the clicks typed on standard input, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class MenuScene
{
	static GameObject Add(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Panel(string name, params Type[] scripts)
	{
		return Add(name, null, new[] { typeof(UIWidget), typeof(PanelTween), typeof(TweenAlpha) }.Concat(scripts).ToArray());
	}

	/// <summary>A level button under tab: its lock "Sprite" and its stars "Sprite-1" to "Sprite-3".</summary>
	public static GameObject LevelButton(GameObject tab, int level)
	{
		GameObject button = Add("Button-" + level, tab, typeof(UIButton), typeof(UISprite), typeof(LevelButton));
		Add("Sprite", button, typeof(UISprite));
		for (int s = 1; s <= 3; s++) Add("Sprite-" + s, button, typeof(UISprite));
		return button;
	}

	/// <summary>Builds the menu scene as the scene file holds it; the first frames then run the scripts' Starts.</summary>
	public static void Build()
	{
		Add("UIRoot", null, typeof(UIManager));
		GameObject critters = Add("MenuCritters", null);
		critters.SetActive(false);
		Add("GameManager", null, typeof(GameManager)).GetComponent<GameManager>().menuCritters = critters;
		Add("AudioManager", null, typeof(AudioManager));
		Add("Player", null, typeof(ControllerScriptCS));
		Add("GameControl", null, typeof(GameControl));
		Add("ButtonClick", null, typeof(AudioSource), typeof(VolumeTween), typeof(A_CLIPButton));
		Add("BestLevel", null, typeof(AudioSource), typeof(VolumeTween), typeof(A_CLIPBestLevel));

		Panel("TitleLogo", typeof(C_HUDTitleLogo), typeof(ForceLocalScale)).GetComponent<ForceLocalScale>().newLocalScale = new Vector3(1f, 1f, 1f);
		Panel("Start", typeof(C_HUDStart));
		Panel("CharacterSelect", typeof(C_HUDCharacterSelect));
		Panel("MainMenu", typeof(C_HUDMainMenu));
		GameObject levels = Panel("Levels", typeof(C_HUDLevels));
		for (int tab = 1; tab <= 2; tab++)
		{
			GameObject contents = Add("Tab-" + tab, levels, typeof(TabContents));
			for (int level = 3 * tab - 3; level < 3 * tab; level++) LevelButton(contents, level);
		}
		for (int tab = 1; tab <= 2; tab++) Add("Toggle-" + tab, levels, typeof(UIToggle)).GetComponent<UIToggle>().enabled = false;
		Panel("Missions", typeof(C_HUDMissions));
		Panel("Settings", typeof(C_HUDSettings));
		Panel("ShopMain", typeof(C_HUDShopMain));
		GameObject tutorial = Panel("Tutorial");
		C_HUDTutorial tutorialScript = tutorial.AddComponent<C_HUDTutorial>();
		tutorialScript.lineSprite = Add("Line", tutorial, typeof(UISprite));
		tutorialScript.handTween = Add("Hand", tutorial, typeof(TweenPosition)).GetComponent<TweenPosition>();
		tutorialScript.handTween.from = new Vector3(0f, 50f, 0f);
		tutorialScript.handTween.to = new Vector3(0f, -50f, 0f);
		Panel("RateUs", typeof(C_HUDRateUs));
		Add("Label", Panel("Messages", typeof(C_HUDMessages)), typeof(UILabel));
		GameObject showLevel = Panel("ShowLevel", typeof(C_HUDShowLevel));
		showLevel.GetComponent<C_HUDShowLevel>().childGameLevelDigits = Add("Digits", showLevel, typeof(UILabel)).GetComponent<UILabel>();
		// The badge checks its label in OnEnable, so the label is set while the object is inactive, as a scene load does.
		GameObject bestStreak = Panel("BestStreak", typeof(Animation));
		bestStreak.SetActive(false);
		bestStreak.AddComponent<C_HUDShowBestStreak>().gameStreakDigit = Add("Digits", bestStreak, typeof(UILabel)).GetComponent<UILabel>();
		bestStreak.SetActive(true);
		GameObject volume = Panel("VolumeOnOff", typeof(C_HUDVolumeOnOff));
		volume.GetComponent<C_HUDVolumeOnOff>().offSprite = Add("Off", volume, typeof(UISprite));
		Panel("PauseMenu", typeof(C_HUDPauseMenu));
		Panel("Game", typeof(C_HUDGame));

		// Every tween starts stopped, and every panel but the title logo and the start panel is hidden.
		foreach (UITweener tween in Object.FindObjectsOfType(typeof(UITweener))) tween.enabled = false;
		foreach (PanelTween pt in Object.FindObjectsOfType(typeof(PanelTween)))
			if (pt.name != "TitleLogo" && pt.name != "Start") pt.SetAlpha(0);
	}

	/// <summary>Each panel that draws, with its active children and label texts, then each sound.</summary>
	public static void PrintScreen()
	{
		Console.WriteLine("---- screen at " + Time.time + " s");
		foreach (PanelTween pt in Object.FindObjectsOfType(typeof(PanelTween)))
		{
			UIWidget widget = pt.GetComponent<UIWidget>();
			if (widget.enabled && widget.alpha > 0f) Print(pt.transform, " alpha " + widget.alpha.ToString("0.00"), "");
		}
		if (GameObject.Find("MenuCritters") != null) Console.WriteLine("MenuCritters");
		foreach (AudioSource sound in Object.FindObjectsOfType(typeof(AudioSource)))
			Console.WriteLine("sound " + sound.name + " volume " + sound.volume.ToString("0.00") + (sound.mute ? " muted" : ""));
	}

	static void Print(Transform t, string state, string indent)
	{
		UILabel label = t.GetComponent<UILabel>();
		Console.WriteLine(indent + t.name + state + (label != null ? " \"" + label.text + "\"" : ""));
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) Print(child, "", indent + "  ");
	}

	/// <summary>"object method args…": calls that public method on the object's component that has it.</summary>
	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject target = GameObject.Find(words[0]);
		var found = target == null ? null : target.GetComponents<Component>().Select(c => new { component = c, method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && !m.IsStatic) }).FirstOrDefault(f => f.method != null);
		if (found == null)
		{
			Console.WriteLine(target == null ? "No object named " + words[0] : words[0] + " has no method " + words[1]);
			return;
		}
		try { found.method.Invoke(found.component, Args(found.method.GetParameters(), words)); }
		catch (Exception e) { Console.WriteLine(line + " failed: " + (e.InnerException ?? e).Message); }
	}

	/// <summary>The words after the method name, as its parameter types; the last parameter takes the rest of the line.</summary>
	static object[] Args(ParameterInfo[] parameters, string[] words)
	{
		object[] args = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			Type type = parameters[i].ParameterType;
			if (type.IsArray)
			{
				Array items = Array.CreateInstance(type.GetElementType(), Math.Max(0, words.Length - 2 - i));
				for (int j = 0; j < items.Length; j++) items.SetValue(Arg(words[2 + i + j], type.GetElementType()), j);
				args[i] = items;
			}
			else if (2 + i < words.Length)
				args[i] = Arg(i == parameters.Length - 1 ? string.Join(" ", words.Skip(2 + i)) : words[2 + i], type);
			else
				args[i] = parameters[i].DefaultValue;
		}
		return args;
	}

	static object Arg(string word, Type type)
	{
		if (typeof(Component).IsAssignableFrom(type)) return GameObject.Find(word).GetComponent(type);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	static void Main()
	{
		Build();
		Engine.Run(1f);
		PrintScreen();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Command(line);
			Engine.Run(3f);
			PrintScreen();
		}
		PlayerPrefs.Save();
	}
}
