/*
 * Exercises the game's online services. Each check starts a Game, attaches components with
 * game.add and runs game.frame or game.until until the UI settles before asserting. The promo and
 * stats checks point the game at a local GameServerStandIn through its url. AdsStandIn.shown and
 * BillingStandIn.ready are static and shared across checks, so ad counts are compared as
 * differences from a value read just before the action. The billing flag is set back to false as
 * soon as it has been used.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Achievements, promo codes, stats, in-app store window and ads.
public class ServicesTests
{
	[Fact]
	public void achievementPaysOnceIsKeptCountedAndShown()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		// The counter label shows how many achievements are unlocked. The achievement button for
		// first_app stays disabled until that code is unlocked.
		Text count = Game.label(game.add<achivementCounter>().gameObject);
		achivementUpdator shown = game.add<achivementUpdator>();
		Button shownButton = Game.button(shown);
		shown.code = "first_app";
		shown.unlocked = Scene.panel("unlocked");
		OnlineSBut online = game.add<OnlineSBut>();
		Button onlineButton = Game.button(online);
		online.panel = Scene.panel("online");
		// One frame lets every attached component read the state before the starting values are
		// asserted.
		game.frame();
		Assert.Equal("0", count.text);
		Assert.False(shownButton.interactable);

		pgs.achivements.unlockAchivement(pgs, "first_app", 500);
		// Unlocking the same code a second time must not pay again. The start money of 1000 plus
		// one reward of 500 gives 1500, and the count reads 1.
		pgs.achivements.unlockAchivement(pgs, "first_app", 500);
		game.frame();
		Assert.Equal(1500, pgs.baseStates.money);
		Assert.Equal("1", count.text);
		Assert.True(shownButton.interactable && shown.unlocked.activeSelf);
		Assert.Equal("Achievement unlocked!", game.scene.notifyText.text);
		// The online button becomes interactable only together with an authenticated gplay on the
		// global state.
		Assert.True(pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.authenticated && onlineButton.interactable);
		online.togglePanel();
		Assert.True(online.panel.activeSelf);
		online.togglePanel();
		Assert.False(online.panel.activeSelf);
	}

	[Fact]
	public void promoCodeGivesItsPackAndSwitchesAdsOffOrEndsInTheErrorDialogue()
	{
		using GameServerStandIn server = new GameServerStandIn();
		Game game = Game.start(null, server.url);
		PlayerGameState pgs = game.pgs;
		pgs.promo._promoField.text = "mega_pack1";
		pgs.sendPromoCode();
		// The loader stays visible while the request is pending, and game.until keeps running
		// frames until it hides.
		Assert.True(pgs.promo._ajaxLoader.activeSelf);
		game.until(() => !pgs.promo._ajaxLoader.activeSelf);
		// A new game holds 10 diamonds and 1000 money, so mega_pack1 adds 250 diamonds and 100000
		// money.
		Assert.Equal((260, 101000), (pgs.baseStates.diamonds, pgs.baseStates.money));
		Assert.True(pgs.promo._bonusWindow.activeSelf && pgs.promo._bonusType[2].activeSelf && !pgs.promo._bonusType[0].activeSelf);
		// The pack switches ads off, so showDefaultAds leaves the counter unchanged. A restart in
		// the same folder also reads ads as disabled.
		int ads = AdsStandIn.shown;
		pgs.showDefaultAds();
		Assert.Equal(ads, AdsStandIn.shown);
		Assert.False(Game.start(game.folder, server.url).pgs.enabledAds);

		pgs = Game.start(null, server.url).pgs;
		pgs.promo._promoField.text = "FREE-MONEY";
		pgs.sendPromoCode();
		game.until(() => pgs.dialoguePanel.activeSelf);
		Assert.Equal(("Promo code error", "Unknown promo code"), (pgs.dialogueTitle.text, pgs.dialogueText.text));
		// An unknown code changes neither money nor the ads flag.
		Assert.Equal(1000, pgs.baseStates.money);
		Assert.True(pgs.enabledAds);

		// Disposing the server makes the request fail. The error dialogue then carries a non-empty
		// message and diamonds stay at 10.
		server.Dispose();
		pgs = Game.start(null, server.url).pgs;
		pgs.promo._promoField.text = "mega_pack1";
		pgs.sendPromoCode();
		game.until(() => pgs.dialoguePanel.activeSelf);
		Assert.Equal("Promo code error", pgs.dialogueTitle.text);
		Assert.NotEqual(string.Empty, pgs.dialogueText.text);
		Assert.Equal(10, pgs.baseStates.diamonds);
	}

	[Fact]
	public void statsAreSentToTheGameServerAtStart()
	{
		using GameServerStandIn server = new GameServerStandIn();
		Game game = Game.start(null, server.url);
		game.until(() => server.statsReceived > 0);
		// Exactly one stats request reaches the server.
		Assert.Equal(1, server.statsReceived);
	}

	[Fact]
	public void storeWindowNeedsTheBillingStoreAndAdsShowWhileEnabled()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		showIAPWindow store = game.add<showIAPWindow>();
		store.showIAPWindowClick();
		// While billing is not ready, the click shows the error dialogue and the store panel stays
		// hidden.
		Assert.Equal(("Error", "The store is not ready. Try again later"), (pgs.dialogueTitle.text, pgs.dialogueText.text));
		Assert.False(pgs.IAPStorePanel.activeSelf);
		BillingStandIn.ready = true;
		store.showIAPWindowClick();
		BillingStandIn.ready = false;
		// Opening the store also pauses the game loop.
		Assert.True(pgs.IAPStorePanel.activeSelf && pgs.pauseGameLoop);

		int ads = AdsStandIn.shown;
		pgs.showDefaultAds();
		// Ads are enabled by default, so exactly one ad is shown.
		Assert.Equal(ads + 1, AdsStandIn.shown);
	}
}
