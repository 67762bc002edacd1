using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state, PlayerPrefs and the data folder are one per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A started game: the start scene in a data folder of its own, driven frame by frame through the engine stand-in's host.
public class Game
{
	public Scene scene;
	public PlayerGameState pgs;
	public string folder;

	/// <summary>
	/// The default server is on the loopback address, so requests never leave the machine.
	/// </summary>
	public static Game start(string folder = null, string server = "http://127.0.0.1:9")
	{
		// Each game gets a fresh folder, unless a folder is passed to reload a saved game.
		Game game = new Game { folder = folder ?? Path.Combine(Path.GetTempPath(), "gps-test-" + Guid.NewGuid().ToString("N")) };
		// Set before the scene is built, since the data folder is read from this variable on each
		// use.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", game.folder);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server);
		game.scene = Scene.build();
		game.pgs = game.scene.pgs;
		// One frame, so the scene's components run their start before any step.
		game.frame();
		return game;
	}

	public void frame(float seconds = 0.1f)
	{
		Host.Step(seconds);
	}

	// Frames of a second; a random event's window is closed as its OK button closes it.
	public void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			frame(1f);
			if (pgs.events.window.activeSelf)
			{
				pgs.events.window.SetActive(false);
				// Closing the window by hand must also resume the loop, as its OK button does.
				pgs.toggleGameLoop(true);
			}
		}
	}

	public void days(int count)
	{
		int target = pgs.currentDay + count;
		// At most 20 one-second frames per day, so a stalled day counter cannot hang the run. It
		// stops once the target day is reached.
		for (int i = 0; i < count * 20 && pgs.currentDay < target; i++) frames(1);
	}

	// Frames without game time until done, for answers that come over the network.
	public void until(Func<bool> done)
	{
		// At most 500 tries of 10 ms, about five seconds, before giving up.
		for (int i = 0; i < 500 && !done(); i++)
		{
			frame(0f);
			Thread.Sleep(10);
		}
	}

	// A component on an object of its own, wired to the player object as the scene wires it.
	public T add<T>() where T : MonoBehaviour, new()
	{
		T component = new GameObject(typeof(T).Name).AddComponent<T>();
		// GetField finds public fields only. A type without the field gives null and is skipped.
		typeof(T).GetField("playerState")?.SetValue(component, scene.player);
		typeof(T).GetField("_pgs")?.SetValue(component, pgs);
		return component;
	}

	public static Button button(MonoBehaviour component)
	{
		return component.gameObject.AddComponent<Button>();
	}

	public static Text label(GameObject parent = null)
	{
		return Scene.text("label", parent);
	}

	// One scene event that changes nothing: its window still opens some days.
	public void quietEvents()
	{
		// Needs at least one event in the list; only the first is kept.
		pgs.events.list.RemoveRange(1, pgs.events.list.Count - 1);
		pgs.events.list[0].eventType = 0;
	}
}
