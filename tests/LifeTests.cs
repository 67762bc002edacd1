/*
 * Tests of the girlfriend, Skolkovo grant, team and business features. Each builds the feature's
 * panels as plain objects, drives its public methods and checks panels, texts and the player's
 * state, including what survives a reload from the same data folder.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Girlfriend, Skolkovo grant, team and businesses.
public class LifeTests
{
	[Fact]
	public void girlfriendNeedsLevelAndTimeAndActionsWinOrLoseRelation()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		LoveWorker love = game.add<LoveWorker>();
		love.loveMain = Scene.panel("main");
		love.loveCounterText = Game.label().gameObject;
		love.loveDisabled = Scene.panel("disabled");
		love.loveDisabledText = Game.label().gameObject;
		love.winPanel = Scene.panel("win");
		love.losePanel = Scene.panel("lose");
		love.actionButtons = new[] { Scene.panel("action0", null, true), Scene.panel("action1", null, true) };
		foreach (GameObject button in love.actionButtons) button.AddComponent<LoveAction>().action_text = Game.label(button);
		// One action costing 100 that raises the relation by 50 to 59 and needs no relation to
		// succeed.
		love.actions = new[] { new loveActions { price = 100, label = "love_cinema", relMin = 50, relMax = 60, needRel = 0 } };
		game.frame();
		love.showLovePanel();
		Assert.True(love.loveDisabled.activeSelf && !love.loveMain.activeSelf);
		// Below level 15 only the disabled panel shows, with its reason.
		Assert.Equal("Reach level 15 to meet a girlfriend", love.loveDisabledText.GetComponent<Text>().text);

		pgs.baseStates.level = 15;
		love.showLovePanel();
		Assert.True(love.loveMain.activeSelf);
		Assert.Equal("Cinema (100$)", love.actionButtons[1].GetComponent<LoveAction>().action_text.text);
		love.loveAction(1);
		// The expected money is the starting 1000, less the 100 price, plus 3500; the counter must
		// land in the action's range.
		Assert.Equal(1000 - 100 + 3500, pgs.baseStates.money);
		Assert.InRange(love.loveCounter, 50, 59);
		Assert.Equal((1, 0), (pgs.baseStates.recursing_eating, pgs.baseStates.recursing_heal));
		Assert.True(love.winPanel.activeSelf);
		love.showLovePanel();
		// After an action the panel stays disabled until days pass.
		Assert.Equal("She is tired. Come back in a few days", love.loveDisabledText.GetComponent<Text>().text);

		game.days(2);
		// Needing 100 relation, above the counter's 50..59, makes the next action a loss. It
		// leaves the counter in 36..54 and costs another 100.
		love.actions[0].needRel = 100;
		love.showLovePanel();
		love.loveAction(0);
		Assert.True(love.losePanel.activeSelf);
		Assert.InRange(love.loveCounter, 36, 54);
		Assert.Equal(1000 - 200 + 3500, pgs.baseStates.money);
	}

	[Fact]
	public void skolkovoGrantNeedsLevelPaysManagementTimesMoneyAndWaitsDays()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		SkolkovoWorker grant = game.add<SkolkovoWorker>();
		grant.skStart = Scene.panel("start");
		grant.skDisabled = Scene.panel("disabled");
		grant.skDisabledText = Game.label().gameObject;
		grant.winPanel = Scene.panel("win");
		grant.winText = Game.label().gameObject;
		grant.losePanel = Scene.panel("lose");
		game.frame();
		grant.showPanel();
		Assert.Equal("Reach level 15 to apply for a grant", grant.skDisabledText.GetComponent<Text>().text);

		pgs.baseStates.level = 15;
		// With management 3, each win must be a multiple of 3 from 300 to 1499 and be named in the
		// win text, and exactly one of the win and lose panels shows per try.
		pgs.perks.management = 3;
		grant.showPanel();
		Assert.True(grant.skStart.activeSelf && !grant.skDisabled.activeSelf);
		bool won = false, lost = false;
		// Up to 80 tries, until both a win and a loss have been seen.
		for (int i = 0; i < 80 && !(won && lost); i++)
		{
			int before = pgs.baseStates.money;
			grant.tryGetMoney();
			int wonMoney = pgs.baseStates.money - before;
			won |= wonMoney > 0;
			lost |= wonMoney == 0;
			Assert.True(wonMoney == 0 || (wonMoney % 3 == 0 && wonMoney >= 300 && wonMoney < 1500 && grant.winText.GetComponent<Text>().text == "Grant won: " + wonMoney.ToString("N0") + "$"));
			Assert.True(grant.winPanel.activeSelf == wonMoney > 0 && grant.losePanel.activeSelf == (wonMoney == 0));
		}
		Assert.True(won && lost);
		grant.showPanel();
		// After the tries, the next try waits between 4 and 9 days.
		Assert.Matches("^Next try in [4-9] days$", grant.skDisabledText.GetComponent<Text>().text);
	}

	[Fact]
	public void teamMembersChangeTheirPerkAndAreSavedAndBusinessesAreAdded()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		pgs.team.list = new[] { new playerTeamMember { type = 0 }, new playerTeamMember { type = 1 }, new playerTeamMember { type = 2 }, new playerTeamMember { type = 3 } };
		pgs.team.buyTeamMember(pgs, 0);
		pgs.team.buyTeamMember(pgs, 3);
		pgs.team.buyTeamMember(pgs, 3);
		pgs.team.removeMember(pgs, 0);
		// Buying type 0 once and type 3 twice, then removing type 0, leaves counts 0 and 2; the
		// perks are expected at 2 and 101.
		Assert.Equal((0, 2), (pgs.team.list[0].count, pgs.team.list[3].count));
		Assert.Equal((2, 101), (pgs.perks.programming, pgs.perks.modeling));
		int ads = AdsStandIn.shown;
		pgs.businesses.buyBusiness(pgs, 500, "cafe");
		Assert.Equal("cafe", pgs.businesses.list[0].type);
		// Buying a business shows one ad.
		Assert.Equal(ads + 1, AdsStandIn.shown);

		// A second game on the same folder loads the saved team and perks.
		PlayerGameState again = Game.start(game.folder).pgs;
		Assert.Equal(4, again.team.getCount());
		Assert.Equal((2, 101), (again.team.list[3].count, again.perks.modeling));
	}
}
