/*
 * Runs the game without an engine window. It starts a local game server and points the game's HTTP
 * requests at it, builds the scene and steps one-second frames. After each frame it closes
 * whatever panel the game has opened (random event, new level, hackathon, mail) and turns the day
 * loop back on. It prints a line whenever the day changes, and stops at the death panel, after the
 * requested number of days, or after ten frames per requested day.
 */
using System;
using System.IO;
using UnityEngine;

// The host's part: builds the start scene, runs frames for some game days and prints what the game shows each day.
// Usage: dotnet run --project example [days], counted from the day the start loads. UNITY_PERSISTENT_DATA_PATH chooses the save folder (a new one by default).
public static class Program
{
	public static void Main(string[] args)
	{
		// A first argument that is not an integer makes int.Parse throw before anything starts.
		int days = args.Length > 0 ? int.Parse(args[0]) : 20;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
		{
			// A fresh GUID in the folder name means the run finds no earlier saves, so the game
			// starts on its first-run defaults.
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "grandprogrammerstory-" + Guid.NewGuid().ToString("N")));
		}
		using GameServerStandIn server = new GameServerStandIn();
		// WWW swaps the game server's address for this value, so the requests the game makes reach
		// the local server.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
		Console.WriteLine("Saves in " + Application.persistentDataPath);

		Scene scene = Scene.build();
		PlayerGameState pgs = scene.pgs;
		// A zero-length frame runs Start on the behaviours of active objects, loading currentDay
		// from PlayerPrefs, so the next line counts from the loaded day.
		Host.Step(0f);
		int lastDay = pgs.currentDay + days;
		int shownDay = -1;
		// A day takes 5 one-second frames (3 with the speed-up), so ten frames per day caps the
		// loop even if days stop advancing; days = 20 gives at most 200 frames.
		for (int frame = 0; frame < days * 10 && pgs.currentDay < lastDay; frame++)
		{
			Host.Step(1f);
			if (pgs.events.window.activeSelf)
			{
				Console.WriteLine("  event: " + pgs.events.headerObj.GetComponent<UnityEngine.UI.Text>().text);
				pgs.events.window.SetActive(false);
				// Every panel that is closed here is followed by toggleGameLoop(true); otherwise a
				// paused loop would leave the day stuck until the frame cap.
				pgs.toggleGameLoop(true);
			}
			if (pgs._nlvlpan.activeSelf)
			{
				Console.WriteLine("  new level: " + pgs.baseStates.level);
				pgs._nlvlpan.SetActive(false);
				pgs.toggleGameLoop(true);
			}
			if (pgs.hackathonePanel.activeSelf)
			{
				// Difficulty 1 gives a prize of 1 × 1 × 10000. Answering 1 to all five questions
				// wins only if at least three of them have 1 as the right answer.
				pgs.startHackathone(1);
				for (int i = 0; i < 5; i++) pgs.answerHackathone(1);
				// Page 2 is the win page in the order Scene.build gives hackathonePages.
				Console.WriteLine("  hackathon: " + (pgs.hackathonePages[2].activeSelf ? "won " + pgs.hackthones.info.prize.ToString("N0") + "$" : "lost"));
				pgs.closeHackathone();
			}
			// A shown mail is accepted only when its accept button is visible. Otherwise the panel
			// stays open, or opens, while any mail is waiting, and closes when none is.
			if (scene.mailPanel.activeSelf && scene.mailWorker.messageParametrs.acceptButton.activeInHierarchy)
			{
				scene.mailWorker.acceptMail();
			}
			else
			{
				scene.mailPanel.SetActive(pgs.mail.getCount() > 0);
			}
			if (pgs.currentDay != shownDay)
			{
				shownDay = pgs.currentDay;
				string project = pgs.projects.in_work ? pgs.projects.projectInWork.name + " " + pgs.projects.projectInWork.createdPoints + "/" + pgs.projects.projectInWork.points : "-";
				Console.WriteLine("Day " + pgs.currentDay + " | money " + pgs.baseStates.money.ToString("N0") + "$ | diamonds " + pgs.baseStates.diamonds + " | level " + pgs.baseStates.level
					+ " | eat " + pgs.baseStates.eat + " heal " + pgs.baseStates.heal + " | mails " + pgs.mail.getCount() + " | project: " + project);
			}
			// The check comes after the day line, so the last day before death is still printed.
			if (pgs.deathPanel.activeSelf)
			{
				Console.WriteLine("  no food or health left: the game waits for a resurrection");
				break;
			}
		}
		Console.WriteLine("Stats received by the game server stand-in: " + server.statsReceived);
	}
}
