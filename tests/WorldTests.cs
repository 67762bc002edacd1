/*
 * Exercises world-level systems by calling them directly on PlayerGameState: random events,
 * hackathons, the leader table and the market trend. Event checks narrow pgs.events.list to one
 * event type, so generateEvent's random pick is fixed, and then read the stats it changed.
 * Hackathon checks step through the panel pages with startHackathone, answerHackathone and
 * closeHackathone, reading the expected answer from hackthones.info before each reply. Leader and
 * trend checks call regenerateWorld and endProject directly and compare results across restarts
 * and trend values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Random events, hackathon, world leaders and trends.
public class WorldTests
{
	[Fact]
	public void randomEventAppliesItsEffectShowsItsWindowAndPausesTheLoop()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		pgs.events.generateEvent(pgs);
		int shown = pgs.events.list.FindIndex(e => e.image.activeSelf);
		Assert.Single(pgs.events.list, e => e.image.activeSelf);
		Assert.True(pgs.events.window.activeSelf && pgs.pauseGameLoop);
		// Exactly one event image is active. Its index in the list selects the body text key, and
		// the header must be localized.
		Assert.Equal(LocalizationText.GetText("rnd_body" + shown), pgs.events.descObj.GetComponent<Text>().text);
		Assert.DoesNotContain("rnd_", pgs.events.headerObj.GetComponent<Text>().text);

		Game fresh = Game.start();
		pgs = fresh.pgs;
		// Only type 7 is left, so every generateEvent below applies that event.
		pgs.events.list.RemoveAll(e => e.eventType != 7);
		pgs.perks.luck = 14;
		pgs.events.generateEvent(pgs);
		Assert.InRange(pgs.baseStates.money, 0, 700);
		Assert.Equal(4, pgs.perks.luck);
		pgs.events.generateEvent(pgs);
		// With luck at 14, the first event leaves money between 0 and 700 and luck at 4. A second
		// event drops luck to 1.
		Assert.Equal(1, pgs.perks.luck);

		pgs.events.list[0].eventType = 10;
		pgs.events.generateEvent(pgs);
		// Retyped to 10, the event sets eat to 0, heal to 40 and programming to 22.
		Assert.Equal((0, 40, 22), (pgs.baseStates.eat, pgs.baseStates.heal, pgs.perks.programming));
		pgs.events.window.SetActive(false);
		pgs.toggleGameLoop(true);
		fresh.frame();
		// After the window closes and the loop resumes, the next frame sees eat at 0, shows death
		// and pauses again.
		Assert.True(pgs.deathPanel.activeSelf && pgs.pauseGameLoop);
	}

	[Fact]
	public void hackathonOpensOnItsDayIsAnsweredPaysAWinAndSetsTheNextOne()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		Text countdown = game.add<hacktonUpdator>().gameObject.AddComponent<Text>();
		pgs.hackthones.nextHackathone = 3;
		game.days(5);
		int day = pgs.currentDay;
		// The hackathon is due on day 3, and its panel pauses the loop, so five days of frames end
		// between day 3 and day 6.
		Assert.InRange(day, 3, 6);
		Assert.True(pgs.hackathonePanel.activeSelf && pgs.hackathonePages[0].activeSelf && pgs.pauseGameLoop);

		// Difficulty 2 checks answers against hck_d2_ans and moves to the question page.
		pgs.startHackathone(2);
		Assert.True(pgs.hackathonePages[1].activeSelf && !pgs.hackathonePages[0].activeSelf);
		Assert.Equal("Question 1/5", pgs.hackathoneQuestion.text);
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(pgs.hackthones.hck_d2_ans[pgs.hackthones.info.currenQuestion], pgs.hackthones.info.right);
			// The first reply is 0 and the other four are the expected answer. A rightNum of 4
			// shows that the 0 counted as wrong.
			pgs.answerHackathone(i == 0 ? 0 : pgs.hackthones.info.right);
		}
		Assert.True(pgs.hackathonePages[2].activeSelf);
		// A win pays 40000 on top of the 1000 start.
		Assert.Equal(1000 + 40000, pgs.baseStates.money);
		Assert.Equal((1, 1, 0, 4), (pgs.hackthones.state.allCount, pgs.hackthones.state.winner, pgs.hackthones.state.lose, pgs.hackthones.info.rightNum));
		// The next hackathon is set 30 days after the day this one ran, and the countdown label
		// reads 30.
		Assert.Equal(day + 30, pgs.hackthones.nextHackathone);
		game.frame();
		Assert.Equal("30 days to the hackathon", countdown.text);

		pgs.closeHackathone();
		game.days(1);
		Assert.Equal(day + 1, pgs.currentDay);
		// Closing the panel lets the loop run again, so one day passes.
		Assert.False(pgs.hackathonePanel.activeSelf);

		pgs.hackthones.nextHackathone = day + 2;
		game.days(1);
		pgs.startHackathone(1);
		for (int i = 0; i < 5; i++) pgs.answerHackathone(i < 2 ? pgs.hackthones.info.right : 0);
		Assert.True(pgs.hackathonePages[3].activeSelf);
		Assert.Equal((2, 1, 1), (pgs.hackthones.state.allCount, pgs.hackthones.state.winner, pgs.hackthones.state.lose));
		// Two right answers out of five end on the losing page 3. Money stays at 41000, and the
		// count of hackathons is saved.
		Assert.Equal(41000, pgs.baseStates.money);
		Assert.Equal(2, Game.start(game.folder).pgs.hackthones.state.allCount);
	}

	[Fact]
	public void tenLeadersAreMadeOnceChangeEachDayAndTheTrendChangesTheRate()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		Assert.Equal(10, pgs.world.leaders.Count);
		// None of the ten names starts with lead, so every name has been localized.
		Assert.Equal(10, pgs.world.leaders.ConvertAll(l => l.name).FindAll(n => !n.StartsWith("lead")).Count);
		double money = pgs.world.leaders[0].money, fans = pgs.world.leaders[0].fans;
		pgs.world.regenerateWorld(pgs);
		Assert.NotEqual((money, fans), (pgs.world.leaders[0].money, pgs.world.leaders[0].fans));
		// The regenerated table is saved, and a restart still has ten leaders.
		Assert.Equal(10, Game.start(game.folder).pgs.world.leaders.Count);

		pgs.world.your_points = 1e9;
		pgs.world.regenerateWorld(pgs);
		// A billion points puts the player first, which pays 250000 and unlocks the leadership
		// achievement in gplay.
		Assert.Equal(1000 + 250000, pgs.baseStates.money);
		Assert.Contains("ACHIEVEMENT_ID_LEADERSHIP", pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlocked);

		int[] rates = new int[2];
		// The same 17500-point project is finished under trend 0 and trend 1. Its rate is read
		// from the first entry of the project list.
		for (int trend = 0; trend < 2; trend++)
		{
			pgs.world.trands = trend;
			pgs.projects.projectInWork = new projectItem { name = "Tunes", own_type = 0, own_platform = 0, own_tech = 0, own_priority = 0, points = 17500 };
			pgs.projects.in_work = true;
			pgs.projects.endProject(pgs);
			rates[trend] = pgs.projects.list[0].own_rate;
		}
		Assert.Equal(65, rates[0]);
		// Trend 0 rates the project 65, and trend 1 rates it between 51 and 60.
		Assert.InRange(rates[1], 51, 60);
	}
}
