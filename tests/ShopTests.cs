/*
 * Checks shop components that spend money or diamonds. Each component is built with game.add and
 * wired by hand to panels, labels and audio sources from the Scene and Game helpers. Purchases
 * call the click handlers directly. A following game.frame lets the update components (buttons,
 * hints, world objects, skins, counters) refresh from PlayerGameState. Several purchases are
 * confirmed through their later effect in the running game, such as project points after game.days
 * or the day counter after timed frames. Where earlier steps have moved a balance, cost is checked
 * against a value captured just before the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shop, lottery, invest in fans, diamond shop.
public class ShopTests
{
	/// <summary>
	/// Builds an inactive bought panel and gives it a CanvasRenderer and an Image, so components
	/// that reach for its Image find one.
	/// </summary>
	private static GameObject boughtPanel()
	{
		GameObject panel = Scene.panel("bought");
		panel.AddComponent<CanvasRenderer>();
		panel.AddComponent<Image>();
		return panel;
	}

	[Fact]
	public void shopItemsArePaidOnceAndActInTheGame()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		EatElement pills = game.add<EatElement>();
		Button pillsButton = Game.button(pills);
		pills.buyedPanel = boughtPanel();
		pills.elementHint = Game.label().gameObject;
		pills._audio = pills.gameObject.AddComponent<AudioSource>();
		pills.needMoney = 1200;
		pills.addToHeal = 30;
		pgs.baseStates.heal = 80;
		game.frame();
		// The price of 1200 is above the starting 1000, so the button is disabled and the hint
		// explains why. Calling buyElement anyway changes nothing.
		Assert.False(pillsButton.interactable);
		Assert.Equal("Not enough money", pills.elementHint.GetComponent<Text>().text);
		pills.buyElement();
		Assert.Equal((80, 1000), (pgs.baseStates.heal, pgs.baseStates.money));
		pills.needMoney = 300;
		pills.buyElement();
		game.frame();
		// Heal 80 plus 30 would be 110 and is capped at 100. The expected money is the 1000 start
		// minus the 300 price plus 350.
		Assert.Equal((100, 1000 - 300 + 350), (pgs.baseStates.heal, pgs.baseStates.money));
		Assert.True(pills.buyedPanel.activeSelf);
		game.frame(2f);
		// Two frames of 2 s each are enough for the bought panel to hide again.
		game.frame(2f);
		Assert.False(pills.buyedPanel.activeSelf);

		AppElement coffee = game.add<AppElement>();
		Button coffeeButton = Game.button(coffee);
		coffee.itemCode = "coffee";
		coffee.needMoney = 500;
		coffee.buyedPanel = boughtPanel();
		coffee.elementHint = Game.label().gameObject;
		coffee.alreadyBuyed = Scene.panel("already");
		coffee._audio = coffee.gameObject.AddComponent<AudioSource>();
		coffee.ctMultipiler = 0.5f;
		coffee.addStats.programming = 3;
		WorldUpdater world = game.add<WorldUpdater>();
		// The machine is created active, but WorldUpdater hides it on the first frame while coffee
		// is not owned.
		world.objects = new[] { new worldObject { obj = Scene.panel("coffeeMachine", null, true), code = "coffee" } };
		game.frame();
		Assert.False(world.objects[0].obj.activeSelf);
		coffee.buyElement();
		// The second purchase is ignored. Programming goes from the default 2 to 5 only once, and
		// the stored time multiplier becomes 1.5.
		coffee.buyElement();
		game.frame();
		Assert.Equal((1050, 5, 1.5f), (pgs.baseStates.money, pgs.perks.programming, PlayerPrefs.GetFloat("coffee_time_multipiler")));
		Assert.True(world.objects[0].obj.activeSelf && coffee.alreadyBuyed.activeSelf);
		// An owned item disables its button, shows the already-bought panel and sets the hint to
		// Bought.
		Assert.False(coffeeButton.interactable);
		Assert.Equal("Bought", coffee.elementHint.GetComponent<Text>().text);
		pgs.projects.startProject(new projectItem { is_course = true, points = 100 }, pgs);
		game.days(1);
		// One day on a 100-point course yields 8 created points. This is where the coffee purchase
		// shows up in project work.
		Assert.Equal(8, pgs.projects.projectInWork.createdPoints);

		SkinElement basic = game.add<SkinElement>(), red = game.add<SkinElement>();
		basic.skinCode = "skin_1";
		red.skinCode = "skin_2";
		red.needMoney = 400;
		Button redButton = Game.button(red);
		Game.button(basic);
		// Both skins share one main panel, which the purchase closes.
		basic.mainPanel = red.mainPanel = Scene.panel("skins", null, true);
		SkinUpdator skins = game.add<SkinUpdator>();
		skins.skins = new[] { new skinElement { code = "skin_1", worldElement = Scene.panel("basicLook") }, new skinElement { code = "skin_2", worldElement = Scene.panel("redLook") } };
		game.frame();
		// skin_1 is the look shown before anything is bought.
		Assert.True(skins.skins[0].worldElement.activeSelf && !skins.skins[1].worldElement.activeSelf);
		int money = pgs.baseStates.money;
		red.buySkin();
		game.frame();
		Assert.Equal(money - 400, pgs.baseStates.money);
		Assert.True(skins.skins[1].worldElement.activeSelf && !skins.skins[0].worldElement.activeSelf);
		Assert.False(redButton.interactable || red.mainPanel.activeSelf);
		basic.buySkin();
		// Switching to skin_1 and back to skin_2 leaves money at its value after the first
		// purchase. An owned skin is not charged again, and the last one chosen is shown.
		red.buySkin();
		game.frame();
		Assert.Equal(money - 400, pgs.baseStates.money);
		Assert.True(skins.skins[1].worldElement.activeSelf);
	}

	[Fact]
	public void lotteryPaysTheTicketOrWinsItsMultiple()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		LuckyButton ticket = game.add<LuckyButton>();
		Button button = Game.button(ticket);
		ticket.statePanel = Scene.panel("state", null, true);
		ticket.winPanel = Scene.panel("win");
		ticket.losePanel = Scene.panel("lose");
		ticket.winText = Game.label().gameObject;
		ticket.audios = ticket.gameObject.AddComponent<AudioSource>();
		game.frame();
		Assert.False(button.interactable);

		// With 1,000,000 money the button is enabled, and even 80 tickets at 4000 each cannot run
		// the balance out.
		pgs.baseStates.money = 1000000;
		game.frame();
		Assert.True(button.interactable);
		bool won = false, lost = false;
		// Each try is random. The loop stops once both outcomes have been seen, or after 80 tries.
		for (int i = 0; i < 80 && !(won && lost); i++)
		{
			int before = pgs.baseStates.money;
			ticket.tryLuck();
			if (pgs.baseStates.money > before)
			{
				won = true;
				// A win adds 8000, and the label shows the amount with a thousands separator.
				Assert.Equal(before + 8000, pgs.baseStates.money);
				Assert.True(ticket.winPanel.activeSelf);
				Assert.Equal("You won 8,000$", ticket.winText.GetComponent<Text>().text);
			}
			else
			{
				lost = true;
				// A loss takes the 4000 ticket price and shows only the lose panel.
				Assert.Equal(before - 4000, pgs.baseStates.money);
				Assert.True(ticket.losePanel.activeSelf && !ticket.winPanel.activeSelf);
			}
		}
		Assert.True(won && lost);
	}

	[Fact]
	public void investingPaysAddsFansGoesHomeAndShowsAnAd()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		InvestBTN plan = game.add<InvestBTN>();
		Button button = Game.button(plan);
		plan.price = 500;
		plan.priceTitle = Game.label().gameObject;
		plan.fanTitle = Game.label().gameObject;
		// The plan is bought from the city, and the purchase must take the player back out of it.
		pgs.goToCity();
		game.frame();
		Assert.Equal(("Price: 500$", "Fans: 1,000 - 2,000"), (plan.priceTitle.GetComponent<Text>().text, plan.fanTitle.GetComponent<Text>().text));
		int ads = AdsStandIn.shown;
		plan.buyPlan();
		Assert.Equal(500, pgs.baseStates.money);
		// The label reads up to 2,000, but the fans added stay within 1000 to 1999.
		Assert.InRange(pgs.fans.peoples, 1000, 1999);
		Assert.False(pgs.is_in_city);
		Assert.Equal(ads + 1, AdsStandIn.shown);
		pgs.baseStates.money = 100;
		game.frame();
		// With 100 money, below the 500 price, the button is disabled.
		Assert.False(button.interactable);
	}

	[Fact]
	public void diamondShopSpendsDiamondsOnEffectsThatActInTheGame()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		// quietEvents keeps random events from changing diamonds or pausing the loop during these
		// checks.
		game.quietEvents();
		openLuckyBox box = game.add<openLuckyBox>();
		Button boxButton = Game.button(box);
		box.award_type = Game.label();
		box.award_value = Game.label();
		box.award_images = new[] { Scene.panel("a0"), Scene.panel("a1"), Scene.panel("a2"), Scene.panel("a3"), Scene.panel("a4") };
		miningMachineUpgrade mining = game.add<miningMachineUpgrade>();
		mining.price = 20;
		mining.value = 2;
		Game.button(mining);
		Text perDay = game.add<miningMachineUpdator>().gameObject.AddComponent<Text>();
		upgradeHand hand = game.add<upgradeHand>();
		hand.price = 10;
		hand.value = 4;
		Game.button(hand);
		Text perClick = game.add<handStrongUpdator>().gameObject.AddComponent<Text>();
		unlockSpeedup speedup = game.add<unlockSpeedup>();
		Button speedupButton = Game.button(speedup);
		pgs.baseStates.diamonds = 40;
		game.frame();
		// 40 diamonds are too few for either the lucky box or the speedup, so both buttons are
		// disabled.
		Assert.False(boxButton.interactable || speedupButton.interactable);

		mining.buyUpgradeForMining();
		hand.buyUpgradeForHand();
		game.frame();
		// 40 minus 20 for mining minus 10 for the hand leaves 10. The labels show the new per-day
		// and per-click values.
		Assert.Equal((10, "+2 diamonds a day", "5 points a click"), (pgs.baseStates.diamonds, perDay.text, perClick.text));
		pgs.projects.startProject(new projectItem { is_course = true, points = 100, speedPerkMultipiler = 0 }, pgs);
		pgs.clickProject();
		game.days(1);
		// One day of mining adds 2 diamonds, so 10 becomes 12. The click plus the day give 7
		// created points on a course whose speed perk multiplier is 0.
		Assert.Equal((12, 7), (pgs.baseStates.diamonds, pgs.projects.projectInWork.createdPoints));

		pgs.baseStates.diamonds = 300;
		box.buyLuckyBox();
		// The award labels must be localized, with no raw lb_ keys, and exactly one award image is
		// active.
		Assert.DoesNotContain("lb_", box.award_type.text + box.award_value.text);
		Assert.Single(box.award_images, image => image.activeSelf);
		// Starting from 300, at least 250 remain, so the box costs at most 50.
		Assert.True(pgs.baseStates.diamonds >= 250);
		pgs.baseStates.diamonds = 250;
		speedup.unlockSpeedupClick();
		// The speedup costs 200, so 250 becomes 50, and the unlock is stored in PlayerPrefs.
		Assert.Equal((50, 1), (pgs.baseStates.diamonds, PlayerPrefs.GetInt("unlocked_speedup")));
		int day = pgs.currentDay;
		// Six frames of 0.5 s give 3 s of game time, and with the speedup that moves the day
		// forward exactly once.
		for (int i = 0; i < 6; i++) game.frame(0.5f);
		Assert.Equal(day + 1, pgs.currentDay);

		dailyButton daily = game.add<dailyButton>();
		dailyIconUpdator first = game.add<dailyIconUpdator>(), second = game.add<dailyIconUpdator>();
		first.gameObject.AddComponent<Image>();
		second.gameObject.AddComponent<Image>();
		second.day_index = 2;
		first.green = second.green = new Sprite();
		first.gray = second.gray = new Sprite();
		first.arrow = Scene.panel("arrow1");
		second.arrow = Scene.panel("arrow2");
		int money = pgs.baseStates.money;
		daily.getDailyBonus();
		game.frame();
		// The daily bonus adds 10000 and stores 2 as the last claimed day.
		Assert.Equal((money + 10000, 2), (pgs.baseStates.money, PlayerPrefs.GetInt("last_day")));
		// The icon with day_index 2 shows the arrow, and the first icon is drawn with its green
		// sprite.
		Assert.True(second.arrow.activeSelf && !first.arrow.activeSelf);
		Assert.Same(first.green, first.GetComponent<Image>().overrideSprite);
	}
}
