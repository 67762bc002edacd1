/*
 * Shows the player's mailbox one message at a time and applies the outcome of any message the
 * player accepts. Update rebuilds the header, panel visibility and arrow state every frame from
 * the shared mail list, then calls showCurrent, so the view follows any change to the list. next,
 * prev, removeMail and acceptMail only move _current or change the list. Messages fall into four
 * kinds, checked in order: contract, lucky, bad and a default kind, each with its own detail
 * panel. Accepting a contract makes it the project in work, while the other kinds change money and
 * raise notifications.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailWorker : MonoBehaviour
{
	public GameObject playerState;
	public GameObject mailPanel;
	public GameObject headerText;

	public GameObject messagePanel;
	public GameObject noMessagePanel;
	public GameObject prevSwitch;
	public GameObject nextSwitch;
	public messageParams messageParametrs;

	/// <summary>
	/// Index into _pgs.mail.list of the shown message; it must stay below the count while the list
	/// is non-empty, since showCurrent indexes the list directly.
	/// </summary>
	private int _current;
    private int _count;
	
	private PlayerGameState _pgs;
	private Text _mailHeader;

	void Start()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_mailHeader = headerText.GetComponent<Text>();
	}

	void Update()
	{
		_count = _pgs.mail.getCount();

		// With no mail both arrows are hidden and showCurrent is skipped, so an empty list is
		// never indexed.
		if (_count < 1)
		{
			messagePanel.SetActive(false);
			noMessagePanel.SetActive(true);
			prevSwitch.SetActive(false);
			nextSwitch.SetActive(false);

			_mailHeader.text = LocalizationText.GetText("mail_soft");
		}
		else
		{
			prevSwitch.SetActive(true);
			nextSwitch.SetActive(true);
			messagePanel.SetActive(true);
			noMessagePanel.SetActive(false);

			// The position is 1-based: with _current 0 and three messages it shows the mail_item
			// text, 1, the mail_by text and 3.
			_mailHeader.text = LocalizationText.GetText("mail_item") + ' ' + (_current + 1).ToString() + ' ' + LocalizationText.GetText("mail_by") + ' ' + _count.ToString();

			showCurrent();
		}

		// The arrows are disabled at the ends instead of clamping in next and prev, and this keeps
		// _current in range while navigating; with 3 messages, next is off at _current 2 and prev
		// is off at 0.
		if (_current < _count - 1)
		{
			nextSwitch.GetComponent<Button>().interactable = true;
		}
		else
		{
			nextSwitch.GetComponent<Button>().interactable = false;
		}

		if (_current > 0)
		{
			prevSwitch.GetComponent<Button>().interactable = true;
		}
		else
		{
			prevSwitch.GetComponent<Button>().interactable = false;
		}
	}

	public void showCurrent()
	{
		// Called every frame from Update, so the panels below are set again continuously, not once
		// per navigation.
		mailMessage _curMail = _pgs.mail.list[_current];
		messageParametrs.fromMail.GetComponent<Text>().text = _curMail.fromMail;
		messageParametrs.themeMail.GetComponent<Text>().text = _curMail.theme;
		messageParametrs.textMail.GetComponent<Text>().text = _curMail.text;

		if (_curMail.is_contract)
		{
			// Only one project can be in work; while one is, the contract shows the in-work panel
			// and the accept button is hidden.
			if (_pgs.projects.in_work)
			{
				messageParametrs.csPanel.SetActive(false);
				messageParametrs.lsPanel.SetActive(false);
				messageParametrs.bsPanel.SetActive(false);
				messageParametrs.ssPanel.SetActive(false);
				messageParametrs.iwPanel.SetActive(true);
				messageParametrs.acceptButton.SetActive(false);
			}
			else
			{
				messageParametrs.csPanel.SetActive(true);
				messageParametrs.lsPanel.SetActive(false);
				messageParametrs.bsPanel.SetActive(false);
				messageParametrs.ssPanel.SetActive(false);
				messageParametrs.iwPanel.SetActive(false);
				messageParametrs.acceptButton.SetActive(true);
			}

			messageParametrs.cpMoneyVal.GetComponent<Text>().text = _curMail.contractPrice.ToString("N0") + "$";
			messageParametrs.cpDeadlineVal.GetComponent<Text>().text = _curMail.contractTime + " " + LocalizationText.GetText("days");
			messageParametrs.cpLevelVal.GetComponent<Text>().text = _curMail.needLevel + " " + LocalizationText.GetText("level");
			
			// The level check runs after the panel choice and can override it. Too low a level
			// hides accept and paints the requirement red, while enough level shows accept again
			// only when no project is in work.
			if (_pgs.baseStates.level < _curMail.needLevel)
			{
				messageParametrs.acceptButton.SetActive(false);
				messageParametrs.cpLevelVal.GetComponent<Text>().color = new Color(0.682f, 0.149f, 0.149f); //#AE2626
			}
			else
			{
				if (!_pgs.projects.in_work)
				{
					messageParametrs.acceptButton.SetActive(true);
				}
				messageParametrs.cpLevelVal.GetComponent<Text>().color = new Color(0.169f, 0.588f, 0.361f); //#2B965C
			}
		}
		else if (_curMail.is_lucky)
		{
			messageParametrs.csPanel.SetActive(false);
			messageParametrs.lsPanel.SetActive(true);
			messageParametrs.bsPanel.SetActive(false);
			messageParametrs.ssPanel.SetActive(false);
			messageParametrs.iwPanel.SetActive(false);
			messageParametrs.acceptButton.SetActive(true);

			messageParametrs.lpMoneyVal.GetComponent<Text>().text = _curMail.addMoney.ToString("N0") + '$';
		}
		else if (_curMail.is_bad)
		{
			messageParametrs.csPanel.SetActive(false);
			messageParametrs.lsPanel.SetActive(false);
			messageParametrs.bsPanel.SetActive(true);
			messageParametrs.ssPanel.SetActive(false);
			messageParametrs.iwPanel.SetActive(false);
			messageParametrs.acceptButton.SetActive(true);

			messageParametrs.bpMoneyVal.GetComponent<Text>().text = _curMail.addMoney.ToString("N0") + '$';
		}
		else
		{
			messageParametrs.csPanel.SetActive(false);
			messageParametrs.lsPanel.SetActive(false);
			messageParametrs.bsPanel.SetActive(false);
			messageParametrs.ssPanel.SetActive(true);
			messageParametrs.iwPanel.SetActive(false);
			messageParametrs.acceptButton.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// No bound check here; it relies on the arrow buttons being non-interactable at the ends.
	/// </summary>
	public void next()
	{
		_current += 1;
		showCurrent();
	}

	public void prev()
	{
		_current -= 1;
		showCurrent();
	}

	public void removeMail()
	{
		// Stepping back keeps _current valid when the last message is deleted: with 3 messages and
		// _current 2, 2 messages remain and _current becomes 1. At 0 it stays 0 and points at the
		// message that followed.
		_pgs.mail.removeMail(_current, _pgs);
		if (_current > 0)
		{
			_current -= 1;
		}
	}

	public void acceptMail()
	{
		mailMessage _curMail = _pgs.mail.list[_current];
		
		if (_curMail.is_contract)
		{
			// The clicker hint panel opens only the first time any contract is accepted; a
			// PlayerPrefs flag records that it was shown.
			int _firstShow = PlayerPrefs.GetInt("project_clicker_hint1", 0);
            if (_firstShow == 0)
            {
                _pgs.clickerPanel.SetActive(true);
                PlayerPrefs.SetInt("project_clicker_hint1", 1);
            }
			
			projectItem _currentProj = new projectItem();
			_currentProj.addExp = _curMail.contractExp;
			_currentProj.addMoney = _curMail.contractPrice;
			_currentProj.createdPoints = 0;
			_currentProj.deadline = _curMail.contractTime;
			_currentProj.spendedTime = 0;
			_currentProj.is_course = false;
			_currentProj.is_project = false;
			_currentProj.is_contract = true;
			_currentProj.points = _curMail.contractPoints;
			
			// Type is 0 to 7 and suffix 0 to 14, with upper bounds excluded; only sites, design
			// and modeling add a localized suffix to the name.
			int _contractType = UnityEngine.Random.Range(0, 8);
			
			int _rpfx = UnityEngine.Random.Range(0, 15);
			
			if (_contractType == 0)
			{//sites
				// speedPerkMultipiler values follow the numbering PerkChanger displays (0
				// programming, 1 design, 3 marketing, 4 management, 5 luck, 6 gameDesign, 7
				// modeling, 8 speed); sprites run 15 to 22 across the eight types.
				_currentProj.speedPerkMultipiler = 0;
				_currentProj.sprite = 15;
				string _sfx = LocalizationText.GetText("pfx_site_" + _rpfx.ToString());
				_currentProj.name = LocalizationText.GetText("conname_site") + " " + _sfx;
			}
			else if (_contractType == 1)
			{//design
				_currentProj.speedPerkMultipiler = 1;
				_currentProj.sprite = 16;
				string _sfx = LocalizationText.GetText("pfx_design_" + _rpfx.ToString());
				_currentProj.name = LocalizationText.GetText("conname_design") + " " + _sfx;
			}
			else if (_contractType == 2)
			{//consulting
				_currentProj.speedPerkMultipiler = 4;
				_currentProj.sprite = 17;
				_currentProj.name = LocalizationText.GetText("conname_consulting");
			}
			else if (_contractType == 3)
			{//gamedev
				_currentProj.speedPerkMultipiler = 6;
				_currentProj.sprite = 18;
				_currentProj.name = LocalizationText.GetText("conname_gamedev");
			}
			else if (_contractType == 4)
			{//modeling
				_currentProj.speedPerkMultipiler = 7;
				_currentProj.sprite = 19;
				string _sfx = LocalizationText.GetText("pfx_modeling_" + _rpfx.ToString());
				_currentProj.name = LocalizationText.GetText("conname_modeling") + " " + _sfx;
			}
			else if (_contractType == 5)
			{//another
				_currentProj.speedPerkMultipiler = 8;
				_currentProj.name = LocalizationText.GetText("conname_another");
				_currentProj.sprite = 20;
			}
			else if (_contractType == 6)
			{//advert
				_currentProj.speedPerkMultipiler = 3;
				_currentProj.name = LocalizationText.GetText("conname_advert");
				_currentProj.sprite = 21;
			}
			else if (_contractType == 7)
			{//adventure
				_currentProj.speedPerkMultipiler = 5;
				_currentProj.name = LocalizationText.GetText("conname_avanture");
				_currentProj.sprite = 22;
			}
			
			// Replaces the project in work and sets in_work, which from then on makes showCurrent
			// block other contracts.
			_pgs.projects.projectInWork = _currentProj;
			_pgs.projects.in_work = true;
			_pgs.projects.saveCurrent(_pgs);
			
			_pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("YOUR_ACHIEVEMENT_ID_CONTRACT");
		}
		else if (_curMail.is_lucky)
		{
			_pgs.baseStates.money += _curMail.addMoney;
			_pgs.moneyhistnoty.create(_curMail.addMoney, _pgs);
		}
		else if (_curMail.is_bad)
		{
			// Lucky and bad mail take the same path; only the stored addMoney differs, and the
			// money popup shows its sign.
			_pgs.baseStates.money += _curMail.addMoney;
			_pgs.moneyhistnoty.create(_curMail.addMoney, _pgs);
		}
		else
		{
			_pgs.baseStates.money += _curMail.addMoney;
			_pgs.moneyhistnoty.create(_curMail.addMoney, _pgs);
			// The notification text is chosen by the sign of addMoney: negative, zero or positive.
			if (_curMail.addMoney < 0)
			{
				_pgs.notify.create(LocalizationText.GetText("noty_spambad"), _pgs);
			}
			else if (_curMail.addMoney == 0)
			{
				_pgs.notify.create(LocalizationText.GetText("noty_spamneutral"), _pgs);
			}
			else
			{
				_pgs.notify.create(LocalizationText.GetText("noty_spamluck"), _pgs);
			}
			_pgs.achivements.unlockAchivement(_pgs, "spamers", 250);
			_pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("YOUR_ACHIEVEMENT_ID_SPAM");
		}

		// Every accepted message is removed, with the same index step-back that removeMail uses.
		_pgs.mail.removeMail(_current, _pgs);
		if (_current > 0)
		{
			_current -= 1;
		}

		// Saved after all the money, project and list changes above, before the panel closes.
		_pgs.baseStates.save();
		mailPanel.SetActive(false);
		_pgs.toggleGameLoop(true);
	}
}

[System.Serializable]
public class messageParams
{
	public GameObject fromMail;
	public GameObject themeMail;
	public GameObject textMail;
	/// <summary>
	/// These five panels show contract, lucky, bad, default and in-work details; every branch of
	/// showCurrent leaves exactly one of them active.
	/// </summary>
	public GameObject csPanel;
	public GameObject lsPanel;
	public GameObject bsPanel;
	public GameObject ssPanel;
	public GameObject iwPanel;
	public GameObject acceptButton;
	public GameObject removeButton;

	/// <summary>
	/// The cp fields fill the contract panel, and lpMoneyVal and bpMoneyVal show the amount on the
	/// lucky and bad panels.
	/// </summary>
	public GameObject cpMoneyVal;
	public GameObject cpDeadlineVal;
	public GameObject cpLevelVal;
	public GameObject lpMoneyVal;
	public GameObject bpMoneyVal;
}
