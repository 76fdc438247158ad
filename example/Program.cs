// The start: builds the scenes as their files would, then runs a 0.5 s frame a line read and prints the state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	// The scene's buttons; each is handed the rest of the line.
	public static readonly Dictionary<string, Action<string>> buttons = new Dictionary<string, Action<string>>();

	public static void Main()
	{
		// Start queues scene 0 and builds it at once, so the first line read already runs a frame
		// on the home scene.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Step(line));
		}
	}

	public static void Start()
	{
		SceneManager.buildScenes[0] = Home;
		SceneManager.buildScenes[1] = Player;
		// LoadPending clears GameObject.all and then calls the builder at the index; 10 is the
		// scene reached by the LoadScene components given sceneNumber 10.
		SceneManager.buildScenes[10] = VideoList;
		SceneManager.LoadScene(0);
		SceneManager.LoadPending();
	}

	// A button is clicked, then the frame runs with the key of that name released.
	public static string Step(string line)
	{
		string[] words = line.Split(' ', 2);
		if (buttons.TryGetValue(words[0], out Action<string> click))
		{
			click(words.Length > 1 ? words[1] : "");
		}
		// The click runs before the frame, and the same first word is also tried as a key name, so
		// "Space" clicks nothing but is released this frame.
		PlayerLoop.RunFrame(0.5f, Enum.TryParse(words[0], out KeyCode key) ? key : KeyCode.None);

		string status = "scene " + SceneManager.current + ": " + string.Join(" ", GameObject.all.Where(o => o.activeSelf).Select(o => o.name));
		// Find gives null when no active object has the component, so each part below appears only
		// in a scene that has one.
		InternetStatusController internet = Find<InternetStatusController>();
		if (internet != null)
		{
			status += " | internet " + internet.internetAvailable;
		}
		MediaPlayerCtrl video = Find<MediaPlayerCtrl>();
		if (video != null)
		{
			status += " | video " + video.m_strFileName + " " + video.GetCurrentState() + " " + video.GetSeekPosition() + " ms | button "
				+ Find<Image>().sprite.name + " | VR " + Find<Cardboard>().VRModeEnabled;
		}
		return status;
	}

	public static T Find<T>()
	{
		// Inactive objects are skipped, so a component on a hidden object, such as the hidden
		// menu's, is not found.
		return GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	static void Home()
	{
		buttons.Clear();
		GameObject splash = new GameObject("Splash"), menu = new GameObject("Menu"), popup = new GameObject("NoInternetPopup");
		// The tests show this object gone from the first frame when the device model is an iPad.
		new GameObject("VRButton").AddComponent<DeviceCheckDisable>();

		TimedToggle timedToggle = splash.AddComponent<TimedToggle>();
		// With 0.5 s frames the menu replaces the splash on the second frame.
		timedToggle.waitTime = 1;
		timedToggle.toActivate = new[] { menu };
		timedToggle.toDisable = new[] { splash };

		MenuController menuController = menu.AddComponent<MenuController>();
		buttons["site"] = _ => menuController.OpenURL();
		menu.AddComponent<InternetStatusController>();
		menu.AddComponent<LoadScene>().sceneNumber = 10;
		KeyToggleOnOff keyToggle = menu.AddComponent<KeyToggleOnOff>();
		keyToggle.key = KeyCode.Space;
		// One array serves both lists; the tests show a Space release hiding the shown popup.
		keyToggle.toEnable = keyToggle.toDisable = new[] { popup };
		InternetRequiredMessageSender sender = menu.AddComponent<InternetRequiredMessageSender>();
		// Both messages go to the menu itself; the tests show an OK check loading scene 10 and a
		// failed one showing the popup.
		sender.internetAvailableTarget = sender.noInternetTarget = menu;
		sender.internetAvailableMessage = "LoadLevelCo";
		sender.noInternetMessage = "TurnOnObjects";
		buttons["videos"] = _ => sender.CheckForInternet();

		// Objects start active; hiding these before LoadPending wakes the scene means they get
		// Awake and OnEnable only when shown.
		menu.SetActive(false);
		popup.SetActive(false);
	}

	static void VideoList()
	{
		buttons.Clear();
		GameObject list = new GameObject("VideoList"), loading = new GameObject("Loading");
		buttons["url"] = list.AddComponent<VideoURLController>().SetURLPath;
		LoadScene loadScene = list.AddComponent<LoadScene>();
		loadScene.sceneNumber = 1;
		loadScene.button = KeyCode.Return;
		loadScene.optionalLoadingScreen = loading;
		// The tests show the loading screen active right after this click and scene 1 after the
		// next frame.
		buttons["watch"] = _ =>
		{
			loadScene.SetLevelNumber(1);
			loadScene.LoadLevel();
		};
		list.AddComponent<Restart>();
		loading.SetActive(false);
	}

	static void Player()
	{
		buttons.Clear();
		GameObject player = new GameObject("Player"), playButton = new GameObject("PlayButton"), caption = new GameObject("Caption");
		MediaPlayerCtrl video = player.AddComponent<MediaPlayerCtrl>();
		// Position grows 500 ms per 0.5 s frame while playing, so the end comes on the eighth
		// playing frame.
		video.clipLengthMs = 4000;
		Cardboard cardboard = player.AddComponent<Cardboard>();
		player.AddComponent<VideoURLSetter>().videoController = video;
		TimedVideoPlay timedPlay = player.AddComponent<TimedVideoPlay>();
		timedPlay.waitToPlay = 0.5f;
		timedPlay.mediaController = video;
		EventsBasedOnVideoTime timeEvent = player.AddComponent<EventsBasedOnVideoTime>();
		timeEvent.scrMedia = video;
		// Reached on the fourth playing frame: 500, 1000, 1500, 2000 ms.
		timeEvent.targetStartTimeInSeconds = 2;
		timeEvent.objectsToEnable = new[] { caption };
		LoadSceneUponVideoEnd videoEnd = player.AddComponent<LoadSceneUponVideoEnd>();
		videoEnd.scrMedia = video;
		videoEnd.sceneNum = 10;

		PlayerUIController ui = player.AddComponent<PlayerUIController>();
		ui.videoController = video;
		ui.cardboard = cardboard;
		ui.playButton = playButton.AddComponent<Image>();
		ui.playImage = new Sprite { name = "play" };
		ui.pauseImage = new Sprite { name = "pause" };
		ui.playButton.sprite = ui.pauseImage;
		buttons["play"] = _ => ui.PlayToggleButtonsPressed();
		buttons["cardboard"] = _ => ui.CardboardModePressed();
		buttons["back"] = _ => ui.BackButtonPressed();
		buttons["tap"] = _ => ui.ScreenTapButtonPressed();
		caption.SetActive(false);
	}
}
