/*
 * Every panel the game's behaviours touch is made by panel or text under its scene name. Each one
 * is attached to PlayerGameState or to the money, notify and mail workers, which all get the
 * player object. build first unloads any earlier scene through Host.Reset. The hackathon answer
 * tables, the ten event types and the order of the hackathon pages are set here, where the scene
 * would give them in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

// The objects that the game's start scene holds, built in code and wired as the scene wires them,
// with the inspector values that the scene gives them (random events, hackathon answers).
public class Scene
{
	public GameObject global;
	public GameObject player;
	public PlayerGameState pgs;
	public GameObject mailPanel;
	public MailWorker mailWorker;
	public Text moneyNotyText;
	public Text notifyText;

	/// <summary>
	/// Panels start inactive unless asked otherwise, because the game opens them with
	/// SetActive(true). A null parent leaves the object at the root.
	/// </summary>
	public static GameObject panel(string name, GameObject parent = null, bool active = false)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Text objects are made active. Callers that need the object rather than the component take
	/// .gameObject from the result.
	/// </summary>
	public static Text text(string name, GameObject parent = null)
	{
		return panel(name, parent, true).AddComponent<Text>();
	}

	public static Scene build()
	{
		// Without this, the objects and coroutines of an earlier build would keep getting Start,
		// Update and steps alongside the new ones.
		Host.Reset();
		Scene scene = new Scene();
		scene.global = new GameObject("_global");
		scene.global.AddComponent<GlobalGameState>();
		scene.player = new GameObject("_player");
		PlayerGameState pgs = scene.pgs = scene.player.AddComponent<PlayerGameState>();
		pgs.globalGameObject = scene.global;

		pgs.clickerPanel = panel("clickerHint");
		pgs._nlvlpan = panel("newLevelPanel");
		pgs._nlvlpan.AddComponent<AudioSource>();
		pgs.completePrjPanel = panel("completeProjectPanel");
		pgs.cprjCounter = text("rate", pgs.completePrjPanel).gameObject;
		pgs.cprjFans = text("fans", pgs.completePrjPanel).gameObject;
		pgs.cprjSpendedMoney = text("spent", pgs.completePrjPanel).gameObject;
		pgs.cprjDiffucity = text("difficulty", pgs.completePrjPanel).gameObject;
		pgs.IAPStorePanel = panel("storePanel");
		pgs.deathPanel = panel("deathPanel");
		pgs.dialoguePanel = panel("dialogue");
		pgs.dialogueTitle = text("title", pgs.dialoguePanel);
		pgs.dialogueText = text("text", pgs.dialoguePanel);

		pgs.hackathonePanel = panel("hackathonePanel");
		// showHackathonePage(n) activates only index n, so the order fixes 0 difficulty, 1
		// question, 2 win, 3 lose; Program reads index 2 as the win.
		pgs.hackathonePages = new GameObject[] { panel("difficulty", pgs.hackathonePanel), panel("question", pgs.hackathonePanel), panel("win", pgs.hackathonePanel), panel("lose", pgs.hackathonePanel) };
		pgs.hackathoneQuestion = text("questionNumber", pgs.hackathonePages[1]);
		// Each difficulty has 24 answers from 1 to 4. The table rotates by one step per
		// difficulty: for i = 0 they are 1, 2, 3, and for i = 3 they are 4, 1, 2.
		pgs.hackthones.hck_d1_ans = new int[24];
		pgs.hackthones.hck_d2_ans = new int[24];
		pgs.hackthones.hck_d3_ans = new int[24];
		for (int i = 0; i < 24; i++)
		{
			pgs.hackthones.hck_d1_ans[i] = i % 4 + 1;
			pgs.hackthones.hck_d2_ans[i] = (i + 1) % 4 + 1;
			pgs.hackthones.hck_d3_ans[i] = (i + 2) % 4 + 1;
		}

		pgs.events.window = panel("eventWindow");
		pgs.events.window.AddComponent<AudioSource>();
		pgs.events.headerObj = text("header", pgs.events.window).gameObject;
		pgs.events.descObj = text("description", pgs.events.window).gameObject;
		// Event types run 1 to 10, each with its own image object under the event window, inactive
		// until shown.
		for (int type = 1; type <= 10; type++)
		{
			pgs.events.list.Add(new randomEventItem { image = panel("eventImage" + type, pgs.events.window), eventType = type });
		}

		// The promo input is the one root panel here that is created active.
		pgs.promo._promoField = panel("promoField", null, true).AddComponent<InputField>();
		pgs.promo._ajaxLoader = panel("ajaxLoader");
		pgs.promo._bonusWindow = panel("bonusWindow");
		pgs.promo._bonusType = new GameObject[] { panel("advPack", pgs.promo._bonusWindow), panel("basePack", pgs.promo._bonusWindow), panel("megaPack", pgs.promo._bonusWindow) };

		GameObject moneyNoty = new GameObject("_moneyNotyWorker");
		moneyNoty.AddComponent<AudioSource>();
		MoneyNoty moneyWorker = moneyNoty.AddComponent<MoneyNoty>();
		moneyWorker.playerState = scene.player;
		moneyWorker.notifyPanel = panel("moneyNotyPanel");
		scene.moneyNotyText = text("value", moneyWorker.notifyPanel);

		GameObject notify = new GameObject("_notifyWorker");
		notify.AddComponent<AudioSource>();
		Notify notifyWorker = notify.AddComponent<Notify>();
		notifyWorker.playerState = scene.player;
		notifyWorker.notifyPanel = panel("notifyPanel");
		scene.notifyText = text("value", notifyWorker.notifyPanel);

		scene.mailPanel = panel("mailPanel");
		MailWorker mail = scene.mailWorker = new GameObject("_mailWorker").AddComponent<MailWorker>();
		mail.playerState = scene.player;
		mail.mailPanel = scene.mailPanel;
		mail.headerText = text("mailHeader", scene.mailPanel).gameObject;
		mail.messagePanel = panel("message", scene.mailPanel);
		mail.noMessagePanel = panel("noMessage", scene.mailPanel);
		mail.prevSwitch = panel("prev", scene.mailPanel);
		// The prev and next switches get Button components so that their interactable flag can be
		// read and set.
		mail.prevSwitch.AddComponent<Button>();
		mail.nextSwitch = panel("next", scene.mailPanel);
		mail.nextSwitch.AddComponent<Button>();
		messageParams view = mail.messageParametrs;
		view.fromMail = text("from", mail.messagePanel).gameObject;
		view.themeMail = text("theme", mail.messagePanel).gameObject;
		view.textMail = text("text", mail.messagePanel).gameObject;
		view.csPanel = panel("contract", mail.messagePanel);
		view.lsPanel = panel("lucky", mail.messagePanel);
		view.bsPanel = panel("bad", mail.messagePanel);
		view.ssPanel = panel("spam", mail.messagePanel);
		view.iwPanel = panel("inWork", mail.messagePanel);
		// The accept button starts hidden and the remove button visible. Program uses the accept
		// button's visibility to decide whether a mail can be accepted.
		view.acceptButton = panel("accept", mail.messagePanel);
		view.removeButton = panel("remove", mail.messagePanel, true);
		view.cpMoneyVal = text("contractMoney", view.csPanel).gameObject;
		view.cpDeadlineVal = text("contractDeadline", view.csPanel).gameObject;
		view.cpLevelVal = text("contractLevel", view.csPanel).gameObject;
		view.lpMoneyVal = text("luckyMoney", view.lsPanel).gameObject;
		view.bpMoneyVal = text("badMoney", view.bsPanel).gameObject;
		return scene;
	}
}
