/*
 * Simulates a player's life in game days. Start loads each part of the state and the saved
 * counters, then starts the stats coroutine. Each unpaused Update does one of three things: it
 * shows the death panel and pauses, it ends a finished project, or it adds frame time until a day
 * has passed. newDay advances project work, consumes food and health, saves, and may bring mail or
 * a random event. The hackathon methods run a five-question quiz that pays out on a majority of
 * right answers and schedules the next one 30 days later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerGameState : MonoBehaviour
{
	/// <summary>
	/// A day lasts 5 seconds of frame time, or 2.5 seconds when speedUnlocked is 1.
	/// </summary>
	private const float DAY_SECONDS = 5f;
	private const int EAT_PER_DAY = 2;
	private const int HEAL_PER_DAY = 1;
	/// <summary>
	/// Random.Range(0, n) == 0 hits one time in n: mail on a third of days, an event on a
	/// twentieth.
	/// </summary>
	private const int MAIL_CHANCE = 3;
	private const int EVENT_CHANCE = 20;
	private const int HACKATHONE_QUESTIONS = 5;
	private const int HACKATHONE_DAYS = 30;

	public mainStates baseStates;
	public playerPerks perks;
	public projectTemporary projectTemp;
	public playerProjects projects;
	public playerMail mail;
	public playerNoty notify;
	public moneyNoty moneyhistnoty;
	public playerAchivements achivements;
	public playerTeam team;
	public playerFans fans;
	public playerTechnologies technologies;
	public playerBusinesses businesses;
	public playerHackathones hackthones;
	public worldState world;
	public randomEvents events;
	public promotionalWorker promo;
	public statsReciever stats;

	public int currentDay;
	public int last_day;
	public int pointclick_value;
	public int diamondsPerDay;
	public int speedUnlocked;
	public float coffeebTimeMultimpiler;
	public bool pauseGameLoop;
	public bool is_in_city;
	public bool enabledAds;

	public GameObject globalGameObject;
	public GameObject clickerPanel;
	public GameObject _nlvlpan;
	public GameObject completePrjPanel;
	public GameObject cprjCounter;
	public GameObject cprjFans;
	public GameObject cprjSpendedMoney;
	public GameObject cprjDiffucity;
	public GameObject hackathonePanel;
	public GameObject[] hackathonePages;
	public Text hackathoneQuestion;
	public GameObject IAPStorePanel;
	public GameObject deathPanel;
	public GameObject dialoguePanel;
	public Text dialogueTitle;
	public Text dialogueText;

	private float _dayTime;

	void Start()
	{
		baseStates.load();
		perks.load(this);
		projects.loadList(this);
		projects.loadCurrent(this);
		mail.load(this);
		notify.load(this);
		moneyhistnoty.load(this);
		achivements.loadList(this);
		team.load(this);
		fans.load(this);
		technologies.load(this);
		businesses.load(this);
		hackthones.load(this);

		// First-run defaults are day 1, click value 1, ads on and a coffee multiplier of 1.
		currentDay = PlayerPrefs.GetInt("current_day", 1);
		last_day = PlayerPrefs.GetInt("last_day", 1);
		pointclick_value = PlayerPrefs.GetInt("pointclick_val", 1);
		diamondsPerDay = PlayerPrefs.GetInt("diamonds_per_day", 0);
		speedUnlocked = PlayerPrefs.GetInt("unlocked_speedup", 0);
		enabledAds = PlayerPrefs.GetInt("enabled_ads", 1) == 1;
		coffeebTimeMultimpiler = PlayerPrefs.GetFloat("coffee_time_multipiler", 1f);

		world.load(this);
		// The stats coroutine starts only after everything above is loaded. It runs to its first
		// yield at once and continues in later frames.
		StartCoroutine(stats.sendStats(this));
	}

	void Update()
	{
		if(!pauseGameLoop)
		{
			// The order sets priority: death first, then a finished project, and only then does
			// time advance. Death pauses the loop, so Update does nothing until something calls
			// toggleGameLoop(true).
			if(baseStates.eat <= 0 || baseStates.heal <= 0)
			{
				deathPanel.SetActive(true);
				toggleGameLoop(false);
			}
			else if(projects.in_work && projects.projectInWork.createdPoints >= projects.projectInWork.points)
			{
				projects.endProject(this);
			}
			else
			{
				_dayTime += Time.deltaTime;
				// The timer resets to 0 instead of subtracting the day length, so overshoot is
				// lost: with 1-second frames, the 2.5-second day takes 3 frames.
				if(_dayTime >= ((speedUnlocked == 1) ? DAY_SECONDS / 2f : DAY_SECONDS))
				{
					_dayTime = 0;
					newDay();
				}
			}
		}
	}

	private void newDay()
	{
		currentDay++;
		PlayerPrefs.SetInt("current_day", currentDay);

		if(projects.in_work)
		{
			// Daily progress is the perk chosen by speedPerkMultipiler times the coffee
			// multiplier, rounded; for example, a perk of 3 at 1.2 gives 3.6, which rounds to 4.
			projects.projectInWork.createdPoints += Mathf.RoundToInt(perkValue(projects.projectInWork.speedPerkMultipiler) * coffeebTimeMultimpiler);
			projects.projectInWork.spendedTime++;
		}
		// Money and the project are saved every day, whether or not a project is in work.
		projects.updateMoney(this);
		projects.saveCurrent(this);

		baseStates.diamonds += diamondsPerDay;
		if(baseStates.recursing_eating != 1)
		{
			// Food drops by 2 a day and health by 1, never below 0; food goes 3, 1, 0. A recursing
			// flag of 1 stops that drop.
			baseStates.eat = (baseStates.eat > EAT_PER_DAY) ? baseStates.eat - EAT_PER_DAY : 0;
		}
		if(baseStates.recursing_heal != 1)
		{
			baseStates.heal = (baseStates.heal > HEAL_PER_DAY) ? baseStates.heal - HEAL_PER_DAY : 0;
		}
		baseStates.save();

		if(Random.Range(0, MAIL_CHANCE) == 0)
		{
			mail.generateMail(this);
		}
		hackthones.update(this);
		if(Random.Range(0, EVENT_CHANCE) == 0)
		{
			events.generateEvent(this);
		}
		world.regenerateWorld(this);
	}

	//0programming 1design 2videomotion 3marketing 4management 5luck 6gameDesign 7modeling 8speed
	private int perkValue(int index)
	{
		switch(index)
		{
			case 0: return perks.programming;
			case 1: return perks.design;
			case 2: return perks.videomotion;
			case 3: return perks.marketing;
			case 4: return perks.management;
			case 5: return perks.luck;
			case 6: return perks.gameDesign;
			case 7: return perks.modeling;
			default: return perks.speed;
		}
	}

	public void toggleGameLoop(bool run)
	{
		// Pausing stops only the day loop in Update; clickProject still adds points while paused.
		pauseGameLoop = !run;
	}

	public void clickProject()
	{
		if(projects.in_work)
		{
			// A click counts at once and is saved. The project ends in the next unpaused Update
			// that finds createdPoints at or above points.
			projects.projectInWork.createdPoints += pointclick_value;
			projects.saveCurrent(this);
		}
	}

	public void updateCoffeTimeMultipiler()
	{
		// Only stores the field's current value; callers change coffeebTimeMultimpiler first.
		PlayerPrefs.SetFloat("coffee_time_multipiler", coffeebTimeMultimpiler);
	}

	public void goToHome()
	{
		is_in_city = false;
	}

	public void goToCity()
	{
		is_in_city = true;
	}

	public void showDefaultAds()
	{
		if(enabledAds)
		{
			AdsStandIn.show();
		}
	}

	public bool IsInitialized()
	{
		return BillingStandIn.isInitialized();
	}

	public void showDialogue(string title, string text)
	{
		dialogueTitle.text = title;
		dialogueText.text = text;
		dialoguePanel.SetActive(true);
	}

	public void sendPromoCode()
	{
		promo._ajaxLoader.SetActive(true);
		StartCoroutine(promo.sendPromoCode(this));
	}

	#region hackathone
	public void startHackathone(int diffucity)
	{
		hackthones.info.currenDiffucity = diffucity;
		hackthones.info.question = 1;
		hackthones.info.rightNum = 0;
		// The prize is difficulty squared times 10000: 10000, 40000 or 90000 for difficulties 1 to
		// 3.
		hackthones.info.prize = diffucity * diffucity * 10000;
		hackthones.generateQuestion();
		showHackathonePage(1);
	}

	public void answerHackathone(int answer)
	{
		if(answer == hackthones.info.right)
		{
			hackthones.info.rightNum++;
		}

		// Questions are numbered 1 to 5, so the fifth answer ends the hackathon instead of asking
		// another question.
		if(hackthones.info.question < HACKATHONE_QUESTIONS)
		{
			hackthones.info.question++;
			hackthones.generateQuestion();
			showHackathonePage(1);
		}
		else
		{
			hackthones.state.allCount++;
			// rightNum × 2 > 5 needs at least 3 right answers out of 5.
			if(hackthones.info.rightNum * 2 > HACKATHONE_QUESTIONS)
			{
				hackthones.state.winner++;
				baseStates.money += hackthones.info.prize;
				baseStates.save();
				moneyhistnoty.create(hackthones.info.prize, this);
				showHackathonePage(2);
			}
			else
			{
				hackthones.state.lose++;
				showHackathonePage(3);
			}
			// The next hackathon is set 30 days ahead, whether this one was won or lost.
			hackthones.nextHackathone = currentDay + HACKATHONE_DAYS;
			hackthones.save(this);
		}
	}

	public void closeHackathone()
	{
		hackathonePanel.SetActive(false);
		// The hackathon is closed only here, and closing it resumes the day loop.
		toggleGameLoop(true);
	}

	private void showHackathonePage(int page)
	{
		for(int i = 0; i < hackathonePages.Length; i++)
		{
			hackathonePages[i].SetActive(i == page);
		}
		// Shows, for example, the localized label followed by "3/5". It is also written when the
		// win or lose page is shown.
		hackathoneQuestion.text = LocalizationText.GetText("hack_question") + " " + hackthones.info.question + "/" + HACKATHONE_QUESTIONS;
	}
	#endregion
}
