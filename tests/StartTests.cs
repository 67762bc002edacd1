/*
 * Follows a save through its life: a new game's defaults, what a second Game.start in the same
 * folder restores, and how days advance. game.days and game.frame move simulated time forward.
 * quietEvents is called first wherever a random event could alter stats or pause the loop. The
 * restore check covers perks, base stats, the project in work, mail, achievements and the world
 * leaders.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Start a game, continue a saved one; days pass.
public class StartTests
{
	[Fact]
	public void newGameHasDefaultsAndSecondStartContinuesIt()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		Assert.Equal((1000, 1, 10, 100, 100, 1), (pgs.baseStates.money, pgs.baseStates.level, pgs.baseStates.diamonds, pgs.baseStates.eat, pgs.baseStates.heal, pgs.currentDay));
		Assert.Equal(2, pgs.perks.programming);

		game.quietEvents();
		game.days(3);
		pgs.perks.programming = 30;
		// Perks and base states are saved explicitly before the second start reads them.
		pgs.perks.save(pgs);
		pgs.mail.generateMail(pgs);
		pgs.achivements.unlockAchivement(pgs, "first_app", 500);
		pgs.baseStates.save();
		pgs.projects.startProject(new projectItem { name = "Saved course", is_course = true, points = 900 }, pgs);
		// One day on the 900-point course with programming 30 yields 30 created points, and that
		// value must survive the restart.
		game.days(1);
		string leader = pgs.world.leaders[0].name;

		Game again = Game.start(game.folder);
		PlayerGameState next = again.pgs;
		// The restored state is a new object that carries the same values.
		Assert.NotSame(pgs, next);
		Assert.Equal(pgs.currentDay, next.currentDay);
		Assert.Equal(pgs.baseStates.money, next.baseStates.money);
		Assert.Equal(30, next.perks.programming);
		Assert.True(next.projects.in_work);
		Assert.Equal("Saved course", next.projects.projectInWork.name);
		Assert.Equal(30, next.projects.projectInWork.createdPoints);
		Assert.Equal(pgs.mail.getCount(), next.mail.getCount());
		Assert.Equal("first_app", next.achivements.list[0].code);
		Assert.Equal(leader, next.world.leaders[0].name);
	}

	[Fact]
	public void daysPassOnlyWhileTheLoopRunsAndEachDayDoesItsWork()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		pgs.toggleGameLoop(false);
		for (int i = 0; i < 50; i++) game.frame(1f);
		// Fifty seconds of frames with the loop switched off leave the day at 1.
		Assert.Equal(1, pgs.currentDay);

		pgs.toggleGameLoop(true);
		pgs.diamondsPerDay = 3;
		// Pushing the hackathon to day 1000 keeps it from opening and pausing the loop.
		pgs.hackthones.nextHackathone = 1000;
		double leaderMoney = pgs.world.leaders[0].money;
		game.days(2);
		Assert.Equal(3, pgs.currentDay);
		// Three diamonds a day for two days: 10 + 3 * 2 = 16.
		Assert.Equal(16, pgs.baseStates.diamonds);
		// Two days take eat from 100 to 96 and heal from 100 to 98.
		Assert.Equal((96, 98), (pgs.baseStates.eat, pgs.baseStates.heal));
		Assert.NotEqual(leaderMoney, pgs.world.leaders[0].money);

		pgs.baseStates.recursing_eating = 1;
		pgs.baseStates.recursing_heal = 1;
		game.days(40);
		// With the recursing values set to 1, eat and heal hold at 96 and 98 for 40 days.
		Assert.Equal((96, 98), (pgs.baseStates.eat, pgs.baseStates.heal));
		Assert.NotEqual(0, pgs.mail.getCount());
		// Day 3 plus 40 days gives 43, which is also written to PlayerPrefs.
		Assert.Equal(43, PlayerPrefs.GetInt("current_day", 0));
	}

	[Fact]
	public void deathStopsTheLoopUntilResurrectGivesLifeBack()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		ressurrectButton resurrect = game.add<ressurrectButton>();
		Button button = Game.button(resurrect);
		pgs.baseStates.eat = 1;
		game.days(1);
		game.frame();
		// Eat at 1 runs out within a day. The death panel then shows and the loop pauses.
		Assert.True(pgs.deathPanel.activeSelf);
		Assert.True(pgs.pauseGameLoop);
		Assert.False(button.interactable);
		game.days(3);
		// While dead, three more days of frames leave the day at 2.
		Assert.Equal(2, pgs.currentDay);

		pgs.baseStates.diamonds = 250;
		game.frame();
		// The button needs diamonds: 10 keeps it disabled, and 250 enables it.
		Assert.True(button.interactable);
		resurrect.Resurrect();
		// Resurrecting costs 200 diamonds, refills eat and heal to 100, and lets days run again.
		Assert.Equal((50, 100, 100), (pgs.baseStates.diamonds, pgs.baseStates.eat, pgs.baseStates.heal));
		game.days(1);
		Assert.Equal(3, pgs.currentDay);
	}
}
