/*
 * Tests of project work. Each builds the needed components on objects of their own and sets their
 * public fields through the helpers or reflection. It then calls their methods and steps frames or
 * game days. The checks cover the wizard's sums, a contract's and an own project's progress and
 * payout, released projects' sales and a course's effect on the perks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Make an own project, work on a project and finish it, released projects, courses.
public class ProjectTests
{
	/// <summary>
	/// A choice button with its labels. The hint, price and difficulty fields are set by name
	/// through reflection, so T must have public fields with these names, or GetField gives null
	/// and the call throws.
	/// </summary>
	private static T chooser<T>(Game game, int price, int diffucity) where T : MonoBehaviour, new()
	{
		T chooser = game.add<T>();
		Game.button(chooser);
		foreach (string field in new[] { "hint", "priceLabel", "diffucityLabel" }) typeof(T).GetField(field).SetValue(chooser, Game.label().gameObject);
		typeof(T).GetField("price").SetValue(chooser, price);
		typeof(T).GetField("diffucity").SetValue(chooser, diffucity);
		return chooser;
	}

	/// <summary>
	/// A wizard step button for the given step, sharing the name field and the tab panels.
	/// </summary>
	private static Step1Button step(Game game, int step, InputField input, GameObject[] tabs)
	{
		Step1Button button = game.add<Step1Button>();
		button.step = step;
		button.inputField = input.gameObject;
		button.stepTabs = tabs;
		Game.button(button);
		return button;
	}

	[Fact]
	public void wizardAddsUpTheChoicesAndStep6PaysAndStartsTheProject()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		InputField input = Scene.panel("name", null, true).AddComponent<InputField>();
		GameObject[] tabs = { Scene.panel("tab0"), Scene.panel("tab1"), Scene.panel("tab2") };
		Step1Button first = step(game, 0, input, tabs), pay = step(game, 5, input, tabs);
		TypeUpdater type = game.add<TypeUpdater>();
		PlatformUpdater android = chooser<PlatformUpdater>(game, 300, 10), web = chooser<PlatformUpdater>(game, 2000, 4);
		TechUpdator unity = chooser<TechUpdator>(game, 200, 5);
		PriorityUpdator priority = game.add<PriorityUpdator>();
		LogoUpdator logo = game.add<LogoUpdator>();
		Text difficulty = game.add<DiffucityUpdater>().gameObject.AddComponent<Text>();
		finalUpdator final = game.add<finalUpdator>();
		final.prjName = Game.label().gameObject;
		final.prjDesc = Game.label().gameObject;
		final.prjPrice = Game.label().gameObject;
		final.prjDiff = Game.label().gameObject;
		TypeTechViewer viewer = game.add<TypeTechViewer>();
		viewer.panels = new[] { Scene.panel("audio"), Scene.panel("game") };
		ProjectLogo projectLogo = game.add<ProjectLogo>();
		projectLogo.gameObject.AddComponent<CanvasRenderer>();
		projectLogo.startupLogos = new[] { Scene.panel("logo0"), Scene.panel("logo1") };
		InWorkDeactiver deactiver = game.add<InWorkDeactiver>();
		Button startWizard = Game.button(deactiver);

		game.frame();
		// Without a type and a name, the first step stays disabled.
		Assert.False(first.GetComponent<Button>().interactable);
		type.setType(1);
		game.frame();
		Assert.False(first.GetComponent<Button>().interactable);
		input.text = "Space Cats";
		game.frame();
		Assert.True(first.GetComponent<Button>().interactable);
		// Going on copies the name into the temporary project and shows the second tab.
		first.nextStep(1);
		Assert.Equal("Space Cats", pgs.projectTemp.name);
		Assert.True(tabs[1].activeSelf && !tabs[0].activeSelf);

		android.setPlatform(0);
		web.setPlatform(5);
		// Choosing Android again after Web leaves Android as the platform: the 500 price is
		// Android's 300 plus Unity's 200, with none of Web's 2000.
		android.setPlatform(0);
		unity.setTechnology(0);
		priority.setPriority(0);
		logo.setLogo(1);
		game.frame();
		Assert.Equal((135, 500), (pgs.projectTemp.points, pgs.projectTemp.startupNeedMoney));
		Assert.Equal("Difficulty: 135 points. Price: 500$", difficulty.text);
		Assert.Equal("Game (Unity) for Android, focus: graphics", final.prjDesc.GetComponent<Text>().text);
		Assert.Equal("Price: 300$", android.priceLabel.GetComponent<Text>().text);
		Assert.False(web.GetComponent<Button>().interactable);
		// Web's 2000 is above the player's 1000, so its button is off and shows a hint.
		Assert.Equal("Not enough money", web.hint.GetComponent<Text>().text);
		Assert.True(viewer.panels[1].activeSelf && !viewer.panels[0].activeSelf);
		// The chosen logo is moved under the ProjectLogo object.
		Assert.Same(projectLogo.transform, GameObject.Find("logo1").transform.parent);

		// The pay step needs the 500 price: it is off at 400 and on at 1000.
		pgs.baseStates.money = 400;
		game.frame();
		Assert.False(pay.GetComponent<Button>().interactable);
		pgs.baseStates.money = 1000;
		game.frame();
		Assert.True(pay.GetComponent<Button>().interactable);
		pay.nextStep(6);
		game.frame();
		projectItem project = pgs.projects.projectInWork;
		Assert.True(pgs.projects.in_work && project.is_project);
		// The work points are the 135 difficulty times 350, which is 47250, and the amount spent
		// is the 500 price.
		Assert.Equal((135 * 350, 24, 6, 500), (project.points, project.sprite, project.speedPerkMultipiler, project.own_spended));
		// Money drops by the 500 price and is then expected to gain 4000.
		Assert.Equal(1000 - 500 + 4000, pgs.baseStates.money);
		Assert.Contains("ACHIEVEMENT_ID_START_PROJECT", pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlocked);
		// While the project is in work the wizard's start button is off. Resetting the temporary
		// project puts its type back to -1 and zeros its sums.
		Assert.False(startWizard.interactable);
		deactiver.resetTemporaryProject();
		Assert.Equal((-1, 0, 0), (pgs.projectTemp.type, pgs.projectTemp.points, pgs.projectTemp.startupNeedMoney));
	}

	[Fact]
	public void acceptedContractIsWorkedDayByDayAndPaysThroughEndProject()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		// Fixed perks give the points the asserts expect.
		pgs.perks = new playerPerks { programming = 10, design = 10, videomotion = 10, marketing = 10, management = 10, luck = 10, gameDesign = 10, modeling = 10, speed = 10 };
		ProjectBarUpdater bar = game.add<ProjectBarUpdater>();
		bar.projectName = Game.label().gameObject;
		bar.projectDesc = Game.label().gameObject;
		bar.projectProgress = Scene.panel("progress", null, true);
		Slider slider = bar.projectProgress.AddComponent<Slider>();
		// Inserted first so that accepting takes this contract: 40 points, 9 days, price 700.
		pgs.mail.list.Insert(0, new mailMessage { is_contract = true, contractPrice = 700, contractPoints = 40, contractExp = 350, contractTime = 9, needLevel = 1 });
		game.frame();
		game.scene.mailWorker.acceptMail();
		Assert.True(pgs.projects.in_work && pgs.projects.projectInWork.is_contract);
		Assert.True(pgs.clickerPanel.activeSelf);
		string name = pgs.projects.projectInWork.name;
		// The generated name must have its name and prefix keys resolved.
		Assert.DoesNotContain("conname_", name);
		Assert.DoesNotContain("pfx_", name);

		game.days(2);
		pgs.clickProject();
		game.frame();
		// After two days and one click, 21 of the 40 points are done and two days are spent, so 9
		// - 2 = 7 days are left.
		Assert.Equal((21, 2), (pgs.projects.projectInWork.createdPoints, pgs.projects.projectInWork.spendedTime));
		Assert.Equal(name, bar.projectName.GetComponent<Text>().text);
		Assert.Equal("Contract due in 7 days", bar.projectDesc.GetComponent<Text>().text);
		// The bar's slider runs to the contract's points and stands at those done.
		Assert.Equal((40f, 21f), (slider.maxValue, slider.value));

		int ads = AdsStandIn.shown;
		game.days(2);
		game.frame();
		Assert.False(pgs.projects.in_work);
		// Two more days finish it. Money is the starting 1000 plus 700, 350 and 200, and the
		// player reaches level 2 with 50 experience and 30 diamonds.
		Assert.Equal(1000 + 700 + 350 + 200, pgs.baseStates.money);
		Assert.Equal((2, 50, 30), (pgs.baseStates.level, pgs.baseStates.exp, pgs.baseStates.diamonds));
		// The level-up panel pauses the loop, and two ads have been shown.
		Assert.True(pgs._nlvlpan.activeSelf && pgs.pauseGameLoop);
		Assert.Equal(ads + 2, AdsStandIn.shown);
	}

	[Fact]
	public void ownProjectEndsWithRateFansAndIncome()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		// The temporary project is filled in directly, skipping the wizard, and started by the
		// last step.
		pgs.projectTemp = new projectTemporary { name = "Tunes", type = 0, platform = 0, tech = 0, priority = 0, logo = 0, points = 50 };
		Step1Button start = step(game, 5, Scene.panel("name").AddComponent<InputField>(), new GameObject[0]);
		game.frame();
		start.nextStep(6);
		// Perks and click value are raised after the start.
		pgs.perks.programming = 1000;
		pgs.perks.marketing = 200;
		pgs.baseStates.level = 10;
		pgs.pointclick_value = 500;
		pgs.world.trands = 0;
		completeBtn complete = game.add<completeBtn>();
		complete._priceLabel = Game.label();
		Button completeButton = Game.button(complete);

		game.days(2);
		pgs.clickProject();
		game.frame();
		// Two days and one click give 2500 points, and finishing at once is priced at 86 diamonds.
		Assert.Equal(2500, pgs.projects.projectInWork.createdPoints);
		Assert.Equal("86", complete._priceLabel.text);
		// The starting diamonds are short of 86; with 100 the button turns on.
		Assert.False(completeButton.interactable);
		pgs.baseStates.diamonds = 100;
		game.frame();
		Assert.True(completeButton.interactable);
		complete.completeProject();
		game.frame();

		projectItem released = pgs.projects.list[0];
		Assert.False(pgs.projects.in_work);
		Assert.Equal("Tunes", released.name);
		// 100 - 86 leaves 14 diamonds.
		Assert.Equal(14, pgs.baseStates.diamonds);
		Assert.True(pgs.completePrjPanel.activeSelf && pgs.pauseGameLoop);
		// The result panel pauses the loop and shows a 65% rate and 546 fans, both stored. Daily
		// income is 136 or 137, and the sales end day falls in 6..24.
		Assert.Equal("65%", pgs.cprjCounter.GetComponent<Text>().text);
		Assert.Equal(65, released.own_rate);
		Assert.Equal("546", pgs.cprjFans.GetComponent<Text>().text);
		Assert.Equal(546, pgs.fans.peoples);
		Assert.InRange(released.own_per_day, 136, 137);
		Assert.InRange(released.own_day_end, 6, 24);
	}

	[Fact]
	public void releasedProjectsAreShownAndPaidUntilTheirSalesEnd()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		// One project is on sale for two more days at 100 a day; the other's sales have already
		// ended.
		pgs.projects.list.Add(new projectItem { name = "Beat Box", own_type = 0, own_tech = 0, own_platform = 0, own_priority = 0, sprite = 23, own_rate = 70, own_per_day = 100, own_day_end = 2 });
		pgs.projects.list.Add(new projectItem { name = "Old Game", own_type = 1, own_tech = 1, own_platform = 5, own_priority = 3, sprite = 24, own_day_end = 0 });
		ProjectsWorker worker = game.add<ProjectsWorker>();
		worker.currentProjectPanel = Scene.panel("current");
		worker.noProjectsPanel = Scene.panel("none");
		worker.prevSwitch = Scene.panel("prev");
		worker.nextSwitch = Scene.panel("next");
		Game.button(worker.prevSwitch.AddComponent<Text>());
		Game.button(worker.nextSwitch.AddComponent<Text>());
		ProjectsData data = worker.projectsData;
		data.projectLogo = Scene.panel("logo");
		data.projectLogo.AddComponent<Image>();
		// Every other field of ProjectsData gets a label object of its own.
		foreach (System.Reflection.FieldInfo field in typeof(ProjectsData).GetFields())
		{
			if (field.Name != "projectLogo") field.SetValue(data, Game.label().gameObject);
		}
		worker.projectIcons = new[] { Scene.panel("icon0"), Scene.panel("icon1") };
		foreach (GameObject icon in worker.projectIcons) icon.AddComponent<Image>().sprite = new Sprite();
		Text onSale = game.add<ProjectSaleCounter>().gameObject.AddComponent<Text>();

		game.frame();
		Assert.Equal("Beat Box", data.projectName.GetComponent<Text>().text);
		Assert.Equal("Music app (Java) for Android, focus: graphics", data.projectType.GetComponent<Text>().text);
		Assert.Equal("State: on sale", data.projectState.GetComponent<Text>().text);
		Assert.Equal("Sales end in 2 days", data.projectsEnded.GetComponent<Text>().text);
		// Sprite 23 is expected to show the first icon's sprite as the logo override.
		Assert.Same(worker.projectIcons[0].GetComponent<Image>().sprite, data.projectLogo.GetComponent<Image>().overrideSprite);
		Assert.Equal("1", onSale.text);
		// One project is on sale. On the first of the two, next is on; on the last it is off.
		Assert.True(worker.nextSwitch.GetComponent<Button>().interactable);
		worker.next();
		game.frame();
		Assert.Equal("Game (Unreal Engine) for Web, focus: gameplay", data.projectType.GetComponent<Text>().text);
		Assert.Equal("Sales have ended", data.projectsEnded.GetComponent<Text>().text);
		Assert.False(worker.nextSwitch.GetComponent<Button>().interactable);

		game.days(1);
		game.frame();
		// A day later the sales-ended notification shows.
		Assert.Equal("A project's sales have ended", game.scene.notifyText.text);
		game.days(2);
		// 1180..1220 is the starting 1000 plus two days of 100, within 20 either way. After that
		// no more income comes, and the on-sale count is 0.
		Assert.InRange(pgs.baseStates.money, 1180, 1220);
		int money = pgs.baseStates.money;
		game.days(1);
		Assert.Equal(money, pgs.baseStates.money);
		Assert.Equal("0", onSale.text);
	}

	[Fact]
	public void courseIsPaidWorkedOnAndRaisesThePerksAtItsEnd()
	{
		Game game = Game.start();
		PlayerGameState pgs = game.pgs;
		game.quietEvents();
		CourseElement course = game.add<CourseElement>();
		Button buy = Game.button(course);
		course.perksPanel = Scene.panel("perks", null, true);
		course.elementHint = Game.label().gameObject;
		course.courseName = Game.label().gameObject;
		course.courseName.GetComponent<Text>().text = "Python basics";
		course.needMoney = 600;
		course.coursePoints = 30;
		course.addExp = 50;
		course.courseStats = new courseStats { programming = 5, luck = 2 };
		completeBtn complete = game.add<completeBtn>();
		complete._priceLabel = Game.label();
		Game.button(complete);

		// At 500, below the 600 price, the button is off and buying does nothing.
		pgs.baseStates.money = 500;
		game.frame();
		Assert.False(buy.interactable);
		Assert.Equal("Not enough money", course.elementHint.GetComponent<Text>().text);
		course.buyCourse();
		Assert.False(pgs.projects.in_work);

		pgs.baseStates.money = 2000;
		course.buyCourse();
		game.frame();
		// At 2000, buying takes 600 and starts the course as the project in work, under the
		// course's name.
		Assert.Equal(1400, pgs.baseStates.money);
		Assert.True(pgs.projects.in_work && pgs.projects.projectInWork.is_course);
		Assert.Equal("Python basics", pgs.projects.projectInWork.name);
		Assert.False(course.perksPanel.activeSelf);
		// While it runs, the perks panel is hidden and the hint says there is no time.
		Assert.Equal("No time: a project is in work", course.elementHint.GetComponent<Text>().text);
		Assert.Contains("The course has started", pgs.notify.list);

		game.days(2);
		// Two days of work give 8 of its 30 points.
		Assert.Equal(8, pgs.projects.projectInWork.createdPoints);
		pgs.baseStates.diamonds = 80;
		// Finishing at once with 80 diamonds leaves 7, so 73 are spent. The course's 5 programming
		// and 2 luck are expected to bring those perks to 7 and 3, money to 1800, and to unlock
		// ACHIEVEMENT_ID_KNOWLEGE.
		complete.completeProject();
		game.frame();
		Assert.False(pgs.projects.in_work);
		Assert.Equal((7, 7, 3), (pgs.baseStates.diamonds, pgs.perks.programming, pgs.perks.luck));
		Assert.Equal(1800, pgs.baseStates.money);
		Assert.Contains("ACHIEVEMENT_ID_KNOWLEGE", pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlocked);
	}
}
