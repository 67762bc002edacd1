/*
 * Tests of mail: generated letters of every kind with their texts resolved, and the mail worker
 * paging, accepting and removing letters. A last test checks that every text key the scripts ask
 * for has a line in the English language file.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Mail; and the texts that the scripts ask for.
public class MailTests
{
	[Fact]
	public void everyKindOfMailComesWithEnglishTexts()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		// 400 generated letters make it very likely that every kind and money sign appears; none
		// may keep a raw mm_ key in its sender, subject or text.
		pgs.perks.luck = 5;
		MailCounter counter = game.add<MailCounter>();
		counter.gameObject.AddComponent<CanvasRenderer>();
		Text count = Game.label(counter.gameObject);
		for (int i = 0; i < 400; i++) pgs.mail.generateMail(pgs);
		game.frame();
		Assert.Equal("400", count.text);
		Assert.Contains(pgs.mail.list, m => m.is_contract && m.contractPrice > 0 && m.contractPoints > 0 && m.needLevel == 1);
		Assert.Contains(pgs.mail.list, m => m.is_lucky && m.addMoney > 0);
		Assert.Contains(pgs.mail.list, m => m.is_bad && m.addMoney < 0);
		Assert.Contains(pgs.mail.list, m => m.is_spam && m.addMoney > 0);
		Assert.Contains(pgs.mail.list, m => m.is_spam && m.addMoney < 0);
		Assert.Contains(pgs.mail.list, m => m.is_spam && m.addMoney == 0);
		Assert.All(pgs.mail.list, m => Assert.DoesNotContain("mm_", m.fromMail + m.theme + m.text));
	}

	[Fact]
	public void mailWorkerShowsTheLettersAndAcceptsOrRemovesThem()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		MailWorker worker = game.scene.mailWorker;
		messageParams view = worker.messageParametrs;
		Text header = worker.headerText.GetComponent<Text>();
		game.scene.mailPanel.SetActive(true);
		game.frame();
		// An empty list shows the no-letters panel and header.
		Assert.Equal("No letters", header.text);
		Assert.True(worker.noMessagePanel.activeSelf);

		pgs.mail.list.Add(new mailMessage { is_lucky = true, fromMail = "Grandma", addMoney = 300 });
		pgs.mail.list.Add(new mailMessage { is_spam = true, addMoney = 50 });
		// Three letters, lucky, spam and contract, read from the first as "Letter 1 of 3".
		pgs.mail.list.Add(new mailMessage { is_contract = true, contractPrice = 900, contractTime = 4, needLevel = 3 });
		game.frame();
		Assert.Equal("Letter 1 of 3", header.text);
		Assert.Equal("Grandma", view.fromMail.GetComponent<Text>().text);
		Assert.Equal("300$", view.lpMoneyVal.GetComponent<Text>().text);
		// A lucky letter shows its panel and accept button, and on the first letter the previous
		// switch is disabled.
		Assert.True(view.lsPanel.activeSelf && view.acceptButton.activeSelf);
		Assert.False(worker.prevSwitch.GetComponent<Button>().interactable);
		worker.next();
		worker.next();
		game.frame();
		Assert.Equal("Letter 3 of 3", header.text);
		Assert.True(view.csPanel.activeSelf);
		// The contract letter has no accept button here, and its required level shows red.
		Assert.False(view.acceptButton.activeSelf);
		Assert.Equal(("900$", "4 days", "3 level"), (view.cpMoneyVal.GetComponent<Text>().text, view.cpDeadlineVal.GetComponent<Text>().text, view.cpLevelVal.GetComponent<Text>().text));
		Assert.Equal(new Color(0.682f, 0.149f, 0.149f), view.cpLevelVal.GetComponent<Text>().color);

		worker.removeMail();
		game.frame();
		// Removing the last letter leaves the view on the new last one, the spam.
		Assert.Equal("Letter 2 of 2", header.text);
		worker.acceptMail();
		// Accepting spam adds its 50 plus 250 to the starting 1000. It also queues its
		// notification, unlocks the spam achievement and closes the mail panel.
		Assert.Equal(1000 + 50 + 250, pgs.baseStates.money);
		Assert.Contains("The spam brought you money!", pgs.notify.list);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_SPAM", pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlocked);
		Assert.False(game.scene.mailPanel.activeSelf);
		game.frame();
		Assert.Equal("Letter 1 of 1", header.text);
		worker.acceptMail();
		// The lucky letter's 300 brings 1300 to 1600 and empties the list.
		Assert.Equal(1600, pgs.baseStates.money);
		Assert.Equal(0, pgs.mail.getCount());
	}

	[Fact]
	public void everyTextTheScriptsAskForIsInTheLanguageFile()
	{
		// Keys that the scripts name in full.
		List<string> keys = new List<string>(("achiv_unlocked buy_element buyed char_notime conname_advert conname_another conname_avanture conname_consulting conname_design "
			+ "conname_gamedev conname_modeling conname_site contract_work course_desc days error_title girl_nolevel girl_tired hackbar_sub iap_init_error invest_fans "
			+ "invest_price learn_course level lottery_win_pref mail_by mail_item mail_soft mgpd no_level no_money notify_project_null noty_course_start noty_now_projects "
			+ "noty_now_rinok noty_now_team noty_spambad noty_spamluck noty_spamneutral ownproj_desc parsing_error ppclick prcr_diff prcr_for prcr_points prcr_price "
			+ "prcr_priorities projects_after projects_after_already projects_state promo_error select_platform select_technology skolkovo_disabled "
			+ "skolkovo_disabled_level skolkovo_win_pref projects_sale projects_notsale hack_question lb_award_type0_fix lb_award_type2_fix lb_award_type3_fix lb_award_type4_fix").Split(' '));
		// Letter keys run from 1 to 14 for each of the four kinds, for sender, subject and text.
		foreach (string kind in new[] { "contract", "spam", "lucky", "bad" })
		{
			for (int i = 1; i <= 14; i++) keys.AddRange(new[] { "mm_from_" + kind + "_" + i, "mm_theme_" + kind + "_" + i, "mm_text_" + kind + "_" + i });
		}
		for (int i = 0; i < 15; i++) keys.AddRange(new[] { "pfx_site_" + i, "pfx_design_" + i, "pfx_modeling_" + i });
		for (int i = 0; i < 10; i++) keys.AddRange(new[] { "lead" + i + "_name", "rnd_head" + i, "rnd_body" + i });
		for (int type = 1; type <= 5; type++)
		{
			keys.Add("prcr_type" + type);
			for (int tech = 1; tech <= 12; tech++) keys.Add("prcr_tech" + type + "_" + tech);
		}
		// For i from 1 to 9, i % 6 + 1 covers platforms 1..6, i % 5 award types 0..4 and i % 8
		// fixes 0..7; for example, i = 8 gives platform 3, award type 3 and fix 0.
		for (int i = 1; i <= 9; i++) keys.AddRange(new[] { "prcr_priority" + i, "prcr_platform" + (i % 6 + 1), "lb_award_type" + (i % 5), "lb_award_type1_fix_" + (i % 8) });
		// The leading newline lets the first line match too. Each key must open a line and be
		// followed by "=", the form LocalizationText splits on.
		string file = "\n" + new System.IO.StreamReader(typeof(LocalizationText).Assembly.GetManifestResourceStream("lang_en.txt")).ReadToEnd();
		Assert.All(keys, key => Assert.Contains("\n" + key + "=", file));
	}
}
