/*
 * Checks on a started game. Notifications queued while the loop is paused show one at a time once
 * it runs. Status components show the formatted state they read. The city hider, the hints and the
 * fader follow the player over a few frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Notifications, status displays.
public class DisplayTests
{
	[Fact]
	public void notificationsShowOneAtATimeWhileTheLoopRuns()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		// With one event that changes nothing, the asserted texts depend only on the queued
		// notifications.
		game.quietEvents();
		GameObject textPanel = game.scene.notifyText.transform.parent.gameObject, moneyPanel = game.scene.moneyNotyText.transform.parent.gameObject;
		pgs.toggleGameLoop(false);
		pgs.notify.create("first", pgs);
		pgs.notify.create("second", pgs);
		pgs.moneyhistnoty.create(500, pgs);
		pgs.moneyhistnoty.create(-1200, pgs);
		game.frames(1);
		Assert.False(textPanel.activeSelf || moneyPanel.activeSelf);

		pgs.toggleGameLoop(true);
		game.frames(1);
		Assert.True(textPanel.activeSelf && moneyPanel.activeSelf);
		// The first text and the first money entry show together, and +500 is written with its
		// sign and in green.
		Assert.Equal(("first", "+500$"), (game.scene.notifyText.text, game.scene.moneyNotyText.text));
		Assert.Equal(new Color(0.169f, 0.588f, 0.361f), game.scene.moneyNotyText.color);
		// Each frame of frames lasts one second: after three the first text is gone, and one is
		// still queued.
		game.frames(3);
		Assert.False(textPanel.activeSelf);
		Assert.Equal(1, pgs.notify.getCount());
		game.frames(2);
		// The second entry follows, with a thousands separator and in red for a loss.
		Assert.Equal(("second", "-1,200$"), (game.scene.notifyText.text, game.scene.moneyNotyText.text));
		Assert.Equal(new Color(0.898f, 0.220f, 0.220f), game.scene.moneyNotyText.color);
	}

	[Fact]
	public void statusDisplaysShowTheStateTheyName()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		Text money = game.add<MoneyChanger>().gameObject.AddComponent<Text>();
		PerkChanger perk = game.add<PerkChanger>();
		perk.perkIndex = 3;
		Text marketing = perk.gameObject.AddComponent<Text>();
		Text fans = game.add<fansUpdator>().gameObject.AddComponent<Text>();
		Text diamonds = game.add<diamondsUpdator>().gameObject.AddComponent<Text>();
		Text hackathon = game.add<hacktonUpdator>().gameObject.AddComponent<Text>();
		Text techs = game.add<techUpdator>().gameObject.AddComponent<Text>();
		cityHider city = game.add<cityHider>();
		city.chElem = new[] { new cityHiderElement { hideInCity = true, element = Scene.panel("home") }, new cityHiderElement { element = Scene.panel("street") } };
		Fader fader = game.add<Fader>();
		fader.gameObject.AddComponent<CanvasRenderer>();
		fader.gameObject.AddComponent<Image>();
		TutorialHint tutorial = game.add<TutorialHint>();
		tutorial.hints = new[] { Scene.panel("hint0"), Scene.panel("hint1") };
		pgs.perks.marketing = 7;
		pgs.fans.peoples = 1234;
		pgs.baseStates.diamonds = 12345;
		pgs.technologies.list.Add(new techItem());
		game.frame();
		// Starting money of 1000 shows as "1,000$", and one added technology shows as "1".
		Assert.Equal(("1,000$", "7", "1,234", "12,345", "29 days to the hackathon", "1"), (money.text, marketing.text, fans.text, diamonds.text, hackathon.text, techs.text));
		// At home the element marked hideInCity is shown and the other is hidden; going to the
		// city swaps them.
		Assert.True(city.chElem[0].element.activeSelf && !city.chElem[1].element.activeSelf);
		Assert.True(tutorial.hints[0].activeSelf);

		// Negative money shows red. Closing a hint opens the next one and stores its index. Four
		// seconds later the fader's object is off.
		pgs.baseStates.money = -5;
		pgs.goToCity();
		tutorial.closeHint();
		game.frame(2f);
		game.frame(2f);
		Assert.Equal("-5$", money.text);
		Assert.Equal(new Color(0.898f, 0.220f, 0.220f), money.color);
		Assert.True(city.chElem[1].element.activeSelf && !city.chElem[0].element.activeSelf);
		Assert.True(tutorial.hints[1].activeSelf && !tutorial.hints[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialHintIndex"));
		Assert.False(fader.gameObject.activeSelf);
	}
}
