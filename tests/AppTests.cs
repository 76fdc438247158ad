/*
 * Drives the program through Program.Step and checks the status strings it returns, plus objects,
 * PlayerPrefs and console output. Each test calls Program.Start, which rebuilds scene 0, but
 * static state such as Time.time, PlayerPrefs, environment variables and the default web proxy
 * outlives it. OpenVideoList and OpenPlayer reach the later scenes from home, and ThroughProxy
 * answers the menu's internet check with a chosen HTTP status.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// One class: the engine's state is static, so its tests run one at a time.
public class AppTests
{
	/// <summary>
	/// Runs each line as one 0.5 s frame, in order, and returns only the last status.
	/// </summary>
	static string Steps(params string[] lines) => Array.ConvertAll(lines, Program.Step).Last();

	/// <summary>
	/// Searches inactive objects too, and throws if none has the name.
	/// </summary>
	static GameObject Named(string name) => GameObject.all.First(o => o.name == name);

	// The menu's LoadScene has no loading screen.
	static string OpenVideoList()
	{
		Program.Start();
		Steps("", "");
		Program.Find<LoadScene>().LoadLevel();
		return Steps("", "");
	}

	static string OpenPlayer()
	{
		OpenVideoList();
		// Ends with the video PLAYING at 0 ms, as VideoPlaysHalfASecondAfterThePlayerOpens shows.
		return Steps("url http://host.example/v.mp4", "watch", "", "");
	}

	// The internet check goes through this proxy on 127.0.0.1.
	static string ThroughProxy(string status, params string[] lines)
	{
		// Port 0 lets the system choose a free port, which LocalEndpoint then holds.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Task.Run(() =>
		{
			while (true)
			{
				using TcpClient client = listener.AcceptTcpClient();
				StreamReader reader = new StreamReader(client.GetStream());
				// Each request gets the chosen status and an empty body once its headers, up to
				// the blank line, are read; the loop ends when Stop makes AcceptTcpClient throw.
				while (reader.ReadLine()?.Length > 0) { }
				client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\n\r\n"));
			}
		});
		// The default proxy is process-wide, so it is put back even if a step throws.
		IWebProxy before = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://" + listener.LocalEndpoint);
		try
		{
			// Started inside so the check made when the menu is enabled goes through the proxy.
			Program.Start();
			return Steps(lines);
		}
		finally
		{
			WebRequest.DefaultWebProxy = before;
			listener.Stop();
		}
	}

	[Fact]
	public void SplashShowsTheMenuAfterOneSecondAndWaitsAgainOnEachEnable()
	{
		Program.Start();
		Assert.Equal("scene 0: Splash VRButton", Steps(""));
		Assert.Equal("scene 0: Menu VRButton | internet False", Steps(""));
		Named("Splash").SetActive(true);
		// Enabling the splash again restarts its wait: both show for a frame, then the menu alone.
		Assert.StartsWith("scene 0: Splash Menu", Steps(""));
		Assert.StartsWith("scene 0: Menu VRButton", Steps(""));
		Program.Start();
		Program.Find<TimedToggle>().toDisable = new GameObject[0];
		// The splash stays active after its wait here, yet hiding the menu is not undone, since
		// the wait reruns only on an enable.
		Steps("", "");
		Named("Menu").SetActive(false);
		Assert.DoesNotContain("Menu", Steps(""));
	}

	[Fact]
	public void VRButtonIsHiddenOnAnIPadOnly()
	{
		Environment.SetEnvironmentVariable("DEVICE_MODEL", "iPad7,5");
		Program.Start();
		Assert.Equal("scene 0: Splash", Steps(""));
		Environment.SetEnvironmentVariable("DEVICE_MODEL", "Pixel 3");
		Program.Start();
		Assert.Equal("scene 0: Splash VRButton", Steps(""));
	}

	[Fact]
	public void SpaceClosesThePopupOnRelease()
	{
		Program.Start();
		Steps("", "");
		Named("NoInternetPopup").SetActive(true);
		Assert.Contains("NoInternetPopup", Steps(""));
		// No button is named Space; the word only releases the key.
		Assert.DoesNotContain("NoInternetPopup", Steps("Space"));
	}

	[Fact]
	public void SiteOpensTheCompanyAddress()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Application.OpenURL writes to Console.Out, so it is captured and put back before the
		// assert.
		Console.SetOut(output);
		Program.Start();
		Steps("", "", "site");
		Console.SetOut(console);
		Assert.Contains("http://www.company-site.example", output.ToString());
	}

	[Fact]
	public void MenuStoresThatTheCheckPageOpened()
	{
		Assert.EndsWith("internet True", ThroughProxy("200 OK", "", "", ""));
	}

	[Fact]
	public void VideosSendsExactlyOneOfItsMessages()
	{
		Assert.Equal("scene 10: VideoList", ThroughProxy("200 OK", "", "", "videos"));
		// A 502 keeps scene 0 and shows the popup instead of loading the list.
		Assert.Equal("scene 0: Menu NoInternetPopup VRButton | internet False", ThroughProxy("502 Bad Gateway", "", "", "videos", ""));
	}

	[Fact]
	public void WatchOrReturnShowsTheLoadingScreenThenLoadsThePlayer()
	{
		Assert.Equal("scene 10: VideoList", OpenVideoList());
		// Clicked outside a frame, so the loading screen shows before any frame runs.
		Program.buttons["watch"]("");
		Assert.True(Named("Loading").activeSelf);
		Assert.StartsWith("scene 1:", Steps(""));
		OpenVideoList();
		// Return is no button, so only the LoadScene's key loads the player.
		Assert.StartsWith("scene 1:", Steps("Return"));
	}

	[Fact]
	public void VideoListClearsTheAddressAndStoresOnlyAnHttpOne()
	{
		PlayerPrefs.SetString("urlPlayerPref", "http://old.example/a.mp4");
		OpenVideoList();
		Assert.Equal("", PlayerPrefs.GetString("urlPlayerPref"));
		// Neither the rtsp address nor an empty one replaces the stored http one.
		Steps("url http://new.example/b.mp4", "url rtsp://new.example/c", "url");
		Assert.Equal("http://new.example/b.mp4", PlayerPrefs.GetString("urlPlayerPref"));
	}

	[Fact]
	public void PlayerTakesTheStoredAddress()
	{
		Assert.Contains("video http://host.example/v.mp4 ", OpenPlayer());
	}

	[Fact]
	public void VideoPlaysHalfASecondAfterThePlayerOpens()
	{
		OpenVideoList();
		Assert.Contains("READY 0 ms", Steps("watch", ""));
		// The video's Update runs before the later-added TimedVideoPlay's and before coroutines
		// resume, so the frame that starts playback leaves it at 0 ms.
		Assert.Contains("PLAYING 0 ms", Steps(""));
	}

	[Fact]
	public void PlayPausesAPlayingVideoElsePlays()
	{
		OpenPlayer();
		Assert.Contains("PAUSED 0 ms | button play", Steps("play"));
		Assert.Contains("PLAYING 500 ms | button pause", Steps("play"));
	}

	[Fact]
	public void CardboardTogglesVRModeAndTapOnlyResumesInIt()
	{
		OpenPlayer();
		// The field starts true, so opening the player turned it off.
		Assert.False(Program.Find<Cardboard>().TapIsTrigger);
		Assert.Contains("PLAYING 500 ms | button pause | VR False", Steps("tap"));
		Assert.Contains("PAUSED 500 ms | button play | VR False", Steps("play", "tap"));
		// Outside VR the tap left it paused; in VR it resumes, and the frame moves it from 500 to
		// 1000 ms.
		Assert.Contains("PLAYING 1000 ms | button pause | VR True", Steps("cardboard", "tap"));
		Assert.EndsWith("VR False", Steps("cardboard"));
	}

	[Fact]
	public void BackOpensTheListAndEscapeTheHome()
	{
		OpenPlayer();
		Assert.StartsWith("scene 10:", Steps("back"));
		Assert.StartsWith("scene 0:", Steps("Escape"));
		OpenPlayer();
		Assert.StartsWith("scene 0:", Steps("Escape"));
	}

	[Fact]
	public void CaptionShowsOnceAtTwoSeconds()
	{
		OpenPlayer();
		// Three frames reach 1500 ms; the fourth reaches 2000 ms and shows the caption.
		Assert.DoesNotContain("Caption", Steps("", "", ""));
		Assert.Contains("Caption", Steps(""));
		Named("Caption").SetActive(false);
		Assert.DoesNotContain("Caption", Steps(""));
	}

	[Fact]
	public void VideoEndOpensTheListAndLetsGoOfOnEnd()
	{
		OpenPlayer();
		MediaPlayerCtrl video = Program.Find<MediaPlayerCtrl>();
		// Seven frames reach 3500 ms; the eighth reaches the 4000 ms length, so OnEnd fires and
		// scene 10 loads at that frame's end.
		Assert.StartsWith("scene 1:", Steps("", "", "", "", "", "", ""));
		Assert.StartsWith("scene 10:", Steps(""));
		Assert.Null(video.OnEnd);
	}
}
