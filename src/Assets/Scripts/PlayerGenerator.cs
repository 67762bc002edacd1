/*
 * Holds the serializable data behind the player's game state, with the logic that fills and
 * persists it. Each container that reads a file follows one pattern: load reads JSON under
 * Application.persistentDataPath and replaces the matching field on PlayerGameState, and save
 * writes that field, not the instance it is called on, back to the same file. Some containers also
 * keep a counter in PlayerPrefs. Mail, random events and the world ranking roll Unity random
 * numbers, often scaled by level and perks, and write results back through these saves. Two
 * coroutines post forms to a web API, and one of them grants promo-code rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Settings of the project being set up before it starts; -1 in type, platform, tech, priority and
/// logo means nothing chosen yet, and InWorkDeactiver.resetTemporaryProject restores these same
/// defaults.
/// </summary>
[System.Serializable]
public class projectTemporary
{
	public string name = string.Empty;
	public int type = -1;
	public int points;
	public int platform = -1;
	public int startupNeedMoney;
	public int platformPrice;
	public int platformDiffucity;
	public int tech = -1;
	public int technologiesPrice;
	public int technologiesDiffucity;
	public int priority = -1;
	public int logo = -1;
}

/// <summary>
/// Inbox kept newest first, because generateMail inserts at index 0; it is stored as JSON in
/// playerMail.gdf.
/// </summary>
[System.Serializable]
public class playerMail
{
	public List<mailMessage> list;

	public int getCount()
	{
		return list.Count;
	}

	/// <summary>
	/// Adds one random message and saves. typeIndex is 1 to 10 (Random.Range excludes the int
	/// maximum), so a contract comes with chance 5/10, spam 3/10, and lucky and bad 1/10 each;
	/// senderIndex is 1 to 14 and picks that type's localized sender, subject and body keys. Every
	/// branch inserts at the front and calls save, which writes playerState.mail, so the insert is
	/// persisted only when this instance is that field.
	/// </summary>
	public void generateMail(PlayerGameState playerState)
	{
		int senderIndex = Random.Range(1,15);
		int typeIndex = Random.Range(1,11);
		mailMessage nwMessage = new mailMessage();
		
		if(typeIndex >= 1 && typeIndex <= 5)
		{
			//newContract
			int minLevel;
			// The luck factor is a tenth of the luck perk: luck 5 gives 50 / 100 = 0.5, and luck
			// 12 gives 1.2.
			float luck = playerState.perks.luck*10 / 100f;
			float contractBasePrice = Random.Range(100,500);
			// A base of 100 to 499 grows linearly with level: base 200 at level 2 is 200 + 400 =
			// 600, and with factor 0.5 the contract pays 300.
			float lvlContractPrice = contractBasePrice + (contractBasePrice * playerState.baseStates.level);
			float contractMount = lvlContractPrice * luck;

			// Required level is exact below 3; from 3 to 9 it is the level or one less, because
			// Random.Range(-1,1) yields -1 or 0; from 10 up it runs from two below to one above.
			if(playerState.baseStates.level < 3)
			{
				minLevel = playerState.baseStates.level;
			}
			else if(playerState.baseStates.level >= 3 && playerState.baseStates.level < 10)
			{
				minLevel = playerState.baseStates.level + Random.Range(-1,1);
			}
			else
			{
				minLevel = playerState.baseStates.level + Random.Range(-2,2);
			}

			nwMessage.is_contract = true; 
			nwMessage.is_lucky = false; 
			nwMessage.is_bad = false; 
			nwMessage.is_spam = false; 
			nwMessage.fromMail = LocalizationText.GetText("mm_from_contract_"+senderIndex.ToString());
			nwMessage.theme = LocalizationText.GetText("mm_theme_contract_"+senderIndex.ToString());
			nwMessage.text = LocalizationText.GetText("mm_text_contract_"+senderIndex.ToString());
			nwMessage.addMoney = 0;
			nwMessage.contractPrice = Mathf.RoundToInt(contractMount);
			// Experience is the unscaled base, time is 1 to 11, and points are a third of the
			// payout; in the 300 example, exp is 200 and points are 100.
			nwMessage.contractExp = Mathf.RoundToInt(contractBasePrice);
			nwMessage.contractTime = Mathf.RoundToInt(Random.Range(1,12));
			nwMessage.contractPoints = Mathf.RoundToInt(contractMount/3f);
			nwMessage.needLevel = minLevel; 

			list.Insert(0,nwMessage);

			save(playerState);


		}
		else if(typeIndex >= 6 && typeIndex <= 8)
		{
			//spamMessage
			int bog = Random.Range(-1,2);
			Debug.Log ("BOG: " + bog);
			// bog is -1, 0 or 1. A positive bog uses a tenth of the luck perk; otherwise the
			// factor is 1 minus luck percent, so luck 20 gives 0.8. That factor is floored at 0
			// once luck passes 100, so a loss cannot flip into a gain, and bog 0 makes the amount
			// 0.
			float luck = bog > 0 ? playerState.perks.luck*10f / 100f : 1f-playerState.perks.luck / 100f;
			Debug.Log ("LUCK: " + luck);
			if(bog < 0 && luck < 0)
			{
				luck = 0;
			}
			Debug.Log ("LUCK: " + luck);
			float moneyBasePrice = Random.Range(10,50);
			Debug.Log ("BASE: " + moneyBasePrice);
			float moneyLvlPrice = moneyBasePrice + (moneyBasePrice * playerState.baseStates.level);
			Debug.Log ("LEVELED: " + moneyLvlPrice);
			// Signed result: with bog -1, base 40 at level 1 (80) and factor 0.8, the message
			// takes 64; with bog 1 and luck 5, it gives 80 * 0.5 = 40.
			float moneyMount = bog * moneyLvlPrice * luck;
			Debug.Log ("FINAL: " + moneyMount);
			
			
			nwMessage.is_contract = false; 
			nwMessage.is_lucky = false; 
			nwMessage.is_bad = false; 
			nwMessage.is_spam = true; 
			nwMessage.fromMail = LocalizationText.GetText("mm_from_spam_"+senderIndex.ToString());
			nwMessage.theme = LocalizationText.GetText("mm_theme_spam_"+senderIndex.ToString());
			nwMessage.text = LocalizationText.GetText("mm_text_spam_"+senderIndex.ToString());
			nwMessage.addMoney = Mathf.RoundToInt(moneyMount);
			nwMessage.contractPrice = 0 ;
			nwMessage.contractExp = 0;
			nwMessage.contractTime = 0;
			nwMessage.needLevel = 0;
			
			list.Insert(0,nwMessage);
			
			save(playerState);
		}
		else if(typeIndex == 9)
		{
			//luckyMessage
			float luck = playerState.perks.luck*10 / 100f;
			// Lucky mail uses the same tenth-of-luck factor as contracts, on a level-scaled base
			// of 50 to 299: base 100 at level 1 with luck 5 gives 200 * 0.5 = 100.
			float moneyLuckyBasePrice = Random.Range(50,300);
			float moneyLuckyLvlPrice = moneyLuckyBasePrice + (moneyLuckyBasePrice * playerState.baseStates.level);
			float moneyLuckyMount = moneyLuckyLvlPrice * luck;
			
			nwMessage.is_contract = false; 
			nwMessage.is_lucky = true; 
			nwMessage.is_bad = false; 
			nwMessage.is_spam = false; 
			nwMessage.fromMail = LocalizationText.GetText("mm_from_lucky_"+senderIndex.ToString());
			nwMessage.theme = LocalizationText.GetText("mm_theme_lucky_"+senderIndex.ToString());
			nwMessage.text = LocalizationText.GetText("mm_text_lucky_"+senderIndex.ToString());
			nwMessage.addMoney = Mathf.RoundToInt(moneyLuckyMount);
			nwMessage.contractPrice = 0;
			nwMessage.contractExp = 0;
			nwMessage.contractTime = 0;
			nwMessage.needLevel = 0;

			list.Insert(0,nwMessage);
			
			save(playerState);
		}
		else if(typeIndex == 10)
		{
			//badMessage
			float luck = 1f-playerState.perks.luck / 100f;
			// Bad mail negates a level-scaled base of 50 to 299 times 1 minus luck percent: base
			// 100 at level 1 with luck 20 gives -(200 * 0.8) = -160.
			float moneyBadBasePrice = Random.Range(50,300);
			float moneyBadLvlPrice = moneyBadBasePrice + (moneyBadBasePrice * playerState.baseStates.level);
			float moneyBadMount = -1f*moneyBadLvlPrice*luck;
			
			nwMessage.is_contract = false; 
			nwMessage.is_lucky = false; 
			nwMessage.is_bad = true; 
			nwMessage.is_spam = false; 
			nwMessage.fromMail = LocalizationText.GetText("mm_from_bad_"+senderIndex.ToString());
			nwMessage.theme = LocalizationText.GetText("mm_theme_bad_"+senderIndex.ToString());
			nwMessage.text = LocalizationText.GetText("mm_text_bad_"+senderIndex.ToString());
			nwMessage.addMoney = Mathf.RoundToInt(moneyBadMount);
			nwMessage.contractPrice = 0;
			nwMessage.contractExp = 0;
			nwMessage.contractTime = 0;
			nwMessage.needLevel = 0;

			list.Insert(0,nwMessage);
			
			save(playerState);
		}
	}


	#region load
	/// <summary>
	/// Replaces _pgs.mail with the object read from playerMail.gdf and leaves the instance this is
	/// called on untouched; when the file is absent, nothing changes.
	/// </summary>
	public  void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/playerMail.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.mail = JsonUtility.FromJson<playerMail>(json);
		}
		
	}
	
	#endregion
	#region save
	/// <summary>
	/// Rewrites the whole file from _pgs.mail on every call.
	/// </summary>
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.mail);
		File.WriteAllText(Application.persistentDataPath + "/playerMail.gdf",json);
	}
	#endregion

	/// <summary>
	/// index must lie within the list, or RemoveAt throws before anything is saved.
	/// </summary>
	public void removeMail(int index, PlayerGameState _pgs)
	{
		list.RemoveAt(index);
		save(_pgs);
	}
}

/// <summary>
/// One inbox entry; generateMail sets exactly one of the four is_ flags. addMoney is the signed
/// money change for spam, lucky and bad mail, and the contract fields are filled only for
/// contracts.
/// </summary>
[System.Serializable]
public class mailMessage
{
	public bool is_contract;
	public bool is_lucky;
	public bool is_bad;
	public bool is_spam;
	public string fromMail;
	public string theme;
	public string text;
	public int addMoney;
	public int contractPrice;
	public int contractTime;
	public int contractExp;
	public int contractPoints;
	public int needLevel;
}

[System.Serializable]
public class moneyRecurse
{
	public List<moneyRecurseItem> list;
	
	public int getCount()
	{
		return list.Count;
	}
	
	public void save(PlayerGameState _pgs)
	{

	}
	
	public void load(PlayerGameState _pgs)
	{

	}

}


[System.Serializable]
public class moneyRecurseItem
{
	public int perDay = 1;
	public int nextDay = 1;
	public int endAt;
	public int addMoney;
	public string notifyText = string.Empty;
}

/// <summary>
/// Random event popup: window, header and description are scene objects, and list holds one image
/// and one effect kind per event.
/// </summary>
[System.Serializable]
public class randomEvents
{
	public GameObject window;
	public GameObject headerObj;
	public GameObject descObj;

	public List<randomEventItem> list;

	/// <summary>
	/// Picks one entry uniformly (index 0 to Count-1) and shows only its image. It then applies the
	/// effect for its eventType, fills the texts, plays the window's sound and pauses the game
	/// loop. The list must not be empty, since the chosen entry is read by index.
	/// </summary>
	public void generateEvent(PlayerGameState _pgs)
	{
		int index = Random.Range(0,list.Count);
		window.SetActive(true);

		for(int i = 0; i < list.Count ; i++)
		{
			if(i == index)
			{
				list[i].image.SetActive(true);
			}
			else
			{
				list[i].image.SetActive(false);
			}
		}

		// Types 1 to 3 add money (500 to 7,999, 2,000 to 9,999, and 200 to 499); type 2 also adds
		// 20 marketing and type 3 adds 5 luck. Each money change is logged to the money history
		// with its sign.
		if(list[index].eventType == 1)
		{
			int newBtc = Random.Range(500,8000);

			_pgs.baseStates.money = _pgs.baseStates.money + newBtc;
			_pgs.baseStates.save();
			_pgs.moneyhistnoty.create(newBtc, _pgs);
		}
		else if(list[index].eventType == 2)
		{
			int newBtc = Random.Range(2000,10000);
			
			_pgs.baseStates.money = _pgs.baseStates.money + newBtc;
			_pgs.baseStates.save();
			_pgs.perks.marketing = _pgs.perks.marketing + 20;
			_pgs.perks.save(_pgs);
			_pgs.moneyhistnoty.create(newBtc, _pgs);
		}
		else if(list[index].eventType == 3)
		{
			int newBtc = Random.Range(200,500);
			
			_pgs.baseStates.money = _pgs.baseStates.money + newBtc;
			_pgs.baseStates.save();
			_pgs.perks.luck = _pgs.perks.luck + 5;
			_pgs.perks.save(_pgs);
			_pgs.moneyhistnoty.create(newBtc, _pgs);
		}
		else if(list[index].eventType == 4)
		{
			// Types 4 and 5 only raise skills and save perks.
			_pgs.perks.programming = _pgs.perks.programming + 20;
			_pgs.perks.save(_pgs);
		}
		else if(list[index].eventType == 5)
		{
			_pgs.perks.gameDesign = _pgs.perks.gameDesign + 20;
			_pgs.perks.modeling = _pgs.perks.modeling + 10;
			_pgs.perks.save(_pgs);
		}
		else if(list[index].eventType == 6)
		{
			// Types 6 and 7 take money and log the loss as a negative value; no floor is applied
			// to money here.
			int newBtc = Random.Range(400,2000);
			
			_pgs.baseStates.money = _pgs.baseStates.money - newBtc;
			_pgs.baseStates.save();
			_pgs.moneyhistnoty.create(-1*newBtc, _pgs);
		}
		else if(list[index].eventType == 7)
		{
			int newBtc = Random.Range(300,1000);
			
			_pgs.baseStates.money = _pgs.baseStates.money - newBtc;
			// Luck above 10 drops by 10, and luck of 10 or less is set to 1: 14 becomes 4, and 7
			// becomes 1.
			_pgs.perks.luck = (_pgs.perks.luck > 10 ) ? _pgs.perks.luck - 10 : 1;
			_pgs.baseStates.save();
			_pgs.moneyhistnoty.create(-1*newBtc, _pgs);
			_pgs.perks.save(_pgs);
		}
		else if(list[index].eventType == 8)
		{
			// Each skill shrinks only when it is above its own threshold, and it can end just
			// under that threshold: programming 11 becomes 9, while 10 stays 10.
			_pgs.perks.programming = (_pgs.perks.programming > 10) ? _pgs.perks.programming - 2 : _pgs.perks.programming;
			_pgs.perks.design = (_pgs.perks.design > 10) ? _pgs.perks.design - 1 : _pgs.perks.design;
			_pgs.perks.marketing = (_pgs.perks.marketing > 8) ? _pgs.perks.marketing - 1 : _pgs.perks.marketing;
			_pgs.perks.management = (_pgs.perks.management > 5) ? _pgs.perks.management - 2 : _pgs.perks.management;
			_pgs.perks.gameDesign = (_pgs.perks.gameDesign > 10) ? _pgs.perks.gameDesign - 1 : _pgs.perks.gameDesign;
			_pgs.perks.modeling = (_pgs.perks.modeling > 5) ? _pgs.perks.modeling - 1 : _pgs.perks.modeling;
			_pgs.perks.luck = (_pgs.perks.luck > 12) ? _pgs.perks.luck - 4 : _pgs.perks.luck;
			_pgs.perks.speed = (_pgs.perks.speed > 15) ? _pgs.perks.speed - 3 : _pgs.perks.speed;
			_pgs.perks.save(_pgs);
		}
		else if(list[index].eventType == 9)
		{
			// Type 9 empties eat and cuts luck by the same rule as type 7.
			_pgs.baseStates.eat = 0;
			_pgs.baseStates.save();
			_pgs.perks.luck = (_pgs.perks.luck > 10 ) ? _pgs.perks.luck - 10 : 1;
			_pgs.perks.save(_pgs);
		}
		else if(list[index].eventType == 10)
		{
			_pgs.perks.programming = _pgs.perks.programming + 20;
			_pgs.perks.save(_pgs);
			// Type 10 adds 20 programming but caps heal at 40 and empties eat: heal 75 becomes 40,
			// and heal 30 stays 30.
			_pgs.baseStates.heal = (_pgs.baseStates.heal > 40) ? 40 : _pgs.baseStates.heal;
			_pgs.baseStates.eat = 0;
			_pgs.baseStates.save();
		}

		// Every type reaches this point, including one with no branch, which changes no state but
		// still shows the window. The text keys use the list index, not the eventType, so list
		// order must match the localized texts.
		window.GetComponent<AudioSource>().Play();
		headerObj.GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("rnd_head"+index.ToString());
		descObj.GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("rnd_body"+index.ToString());

		_pgs.toggleGameLoop(false);
	}
}

/// <summary>
/// image is toggled by generateEvent, and eventType selects the effect branch, 1 to 10.
/// </summary>
[System.Serializable]
public class randomEventItem
{
	public GameObject image;
	public int eventType;
}

/// <summary>
/// Notification texts, appended in order and stored as JSON in playerNotifications.gdf.
/// </summary>
[System.Serializable]
public class playerNoty
{
	public List<string> list;
	
	public int getCount()
	{
		return list.Count;
	}
	
	/// <summary>
	/// Each call rewrites the whole file from _pgs.notify, so the new text is persisted only when
	/// this instance is that field.
	/// </summary>
	public void create(string text, PlayerGameState _pgs)
	{
		list.Add(text);
		save(_pgs);
	}
	
	#region load
	public void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/playerNotifications.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.notify = JsonUtility.FromJson<playerNoty>(json);
		}
		
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.notify);
		File.WriteAllText(Application.persistentDataPath + "/playerNotifications.gdf",json);
	}
	#endregion
}

/// <summary>
/// Signed history of money changes, with gains positive and losses negative, stored in
/// playerMoneyHistory.gdf; random events append to it through create.
/// </summary>
[System.Serializable]
public class moneyNoty
{
	public List<int> list;
	
	public int getCount()
	{
		return list.Count;
	}
	
	public void create(int val, PlayerGameState _pgs)
	{
		list.Add(val);
		save(_pgs);
	}
	
	#region load
	public void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/playerMoneyHistory.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.moneyhistnoty = JsonUtility.FromJson<moneyNoty>(json);
		}
		
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.moneyhistnoty);
		File.WriteAllText(Application.persistentDataPath + "/playerMoneyHistory.gdf",json);
	}
	#endregion
}

/// <summary>
/// Hackathon schedule and quiz data. nextHackathone is a day number, also kept in PlayerPrefs under
/// hackathone with a default of day 30. The three answer arrays hold each question's right answer
/// for difficulties 1, 2 and 3.
/// </summary>
[System.Serializable]
public class playerHackathones
{
	public int nextHackathone = 30;
	public hackthoneItem info;
	public hackthoneState state;

	public int[] hck_d1_ans;
	public int[] hck_d2_ans;
	public int[] hck_d3_ans;

	#region load
	/// <summary>
	/// The PlayerPrefs day is stored on this instance first. When the state file exists,
	/// _pgs.hackthones is then replaced by the file's object, which carries the day saved in the
	/// JSON.
	/// </summary>
	public void load(PlayerGameState _pgs)
	{
		nextHackathone = PlayerPrefs.GetInt("hackathone",30);
		string path = Application.persistentDataPath + "/playerHackathoneState.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.hackthones = JsonUtility.FromJson<playerHackathones>(json);
		}
		
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		PlayerPrefs.SetInt("hackathone",nextHackathone);
		string json = JsonUtility.ToJson(_pgs.hackthones);
		File.WriteAllText(Application.persistentDataPath + "/playerHackathoneState.gdf",json);
	}
	#endregion

	/// <summary>
	/// While the loop runs, opens the hackathon once the current day reaches nextHackathone: next
	/// 30 on day 30 leaves 0 days, so the panel opens, the loop is paused and only page 0 is shown.
	/// nextHackathone is not advanced here.
	/// </summary>
	public void update(PlayerGameState _pgs)
	{
		if(!_pgs.pauseGameLoop)
		{
			int needDays = nextHackathone - _pgs.currentDay;

			if(needDays <= 0)
			{
				_pgs.hackathonePanel.SetActive(true);
				_pgs.toggleGameLoop(false);
				for(int i = 0; i < _pgs.hackathonePages.Length; i++)
				{
					if(i == 0)
					{
						_pgs.hackathonePages[i].SetActive(true);
					}
					else
					{
						_pgs.hackathonePages[i].SetActive(false);
					}
				}

			}
		}
	}

	/// <summary>
	/// Picks question 0 to 23 and copies its right answer from the array for the current
	/// difficulty. Any difficulty other than 1 or 2 uses the third array, and each array needs at
	/// least 24 entries.
	/// </summary>
	public void generateQuestion()
	{
		int num = Random.Range(0,24);

		info.currenQuestion = num;

		if(info.currenDiffucity == 1)
		{
			info.right = hck_d1_ans[num];
		}
		else if(info.currenDiffucity == 2)
		{
			info.right = hck_d2_ans[num];
		}
		else
		{
			info.right = hck_d3_ans[num];
		}
	 
	}
}

/// <summary>
/// generateQuestion sets currenQuestion and right; currenDiffucity decides which answer array it
/// reads.
/// </summary>
[System.Serializable]
public class hackthoneItem
{
	public int currenDiffucity;
	public int question = 1;
	public int currenQuestion;
	public int right;
	public int rightNum;
	public int prize;
}

[System.Serializable]
public class hackthoneState
{
	public int allCount;
	public int winner;
	public int lose;
}


/// <summary>
/// The fan count lives in PlayerPrefs under playerFans and the letter list in playerFans.gdf; load
/// reads the prefs before the file, as the hackathon state does.
/// </summary>
[System.Serializable]
public class playerFans
{
	public int peoples;
	public List<fanLetter> list;

	public int getCount()
	{
		return list.Count;
	}

	#region load
	public  void load(PlayerGameState _pgs)
	{
		peoples = PlayerPrefs.GetInt("playerFans",0);
		string path = Application.persistentDataPath + "/playerFans.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.fans = JsonUtility.FromJson<playerFans>(json);
		}

	}

	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		PlayerPrefs.SetInt("playerFans",peoples);
		string json = JsonUtility.ToJson(_pgs.fans);
		File.WriteAllText(Application.persistentDataPath + "/playerFans.gdf",json);
	}
	#endregion
}

[System.Serializable]
public class fanLetter
{

}

[System.Serializable]
public class playerTechnologies
{
	public List<techItem> list;
	public int getCount()
	{
		return list.Count;
	}

	#region load
	public  void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/playerTechnologies.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.technologies = JsonUtility.FromJson<playerTechnologies>(json);
		}
		
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.technologies);
		File.WriteAllText(Application.persistentDataPath + "/playerTechnologies.gdf",json);
	}
	#endregion
}

[System.Serializable]
public class techItem
{

}

/// <summary>
/// Owned businesses, stored in playerBusinesses.gdf.
/// </summary>
[System.Serializable]
public class playerBusinesses
{
	public List<businessItem> list;

	#region load
	public  void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/playerBusinesses.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.businesses = JsonUtility.FromJson<playerBusinesses>(json);
		}
		
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.businesses);
		File.WriteAllText(Application.persistentDataPath + "/playerBusinesses.gdf",json);
	}
	#endregion

	/// <summary>
	/// Adds a business with no accumulated money and shows the default ad. It does not write the
	/// file, so the purchase persists only after a later save.
	/// </summary>
	public void buyBusiness(PlayerGameState _pgs, int perDay, string type)
	{
		businessItem nw = new businessItem();
		nw.perDay = perDay;
		nw.type = type;
		nw.currentMoney = 0;
		list.Add(nw);
		_pgs.showDefaultAds();
	}

}

[System.Serializable]
public class businessItem
{
	public int perDay;
	public int currentMoney;
	public string type = string.Empty;	
}

[System.Serializable]
public class playerLove
{
	#region load
	public  void load(PlayerGameState _pgs)
	{
	}
	
	#endregion
	#region save
	public  void save(PlayerGameState _pgs)
	{
	}
	#endregion
}


/// <summary>
/// Rival leaderboard and market trend. generated records that the leaders were seeded, and
/// nextTrands is the day after which trands is rerolled.
/// </summary>
[System.Serializable]
public class worldState
{
	public bool generated;
	public int lastUpdated;
	public int nextTrands;
	public double your_points;
	public int trands;
	public List<worldLeader> leaders;

	#region load
	/// <summary>
	/// Loads _pgs.world from worldState.gdf if present. Then, if this instance's generated flag is
	/// false, it seeds the leaders, picks a trend and its next change day, sets generated and
	/// saves.
	/// </summary>
	public  void load(PlayerGameState _pgs)
	{
		string path = Application.persistentDataPath + "/worldState.gdf";
		if(File.Exists(path))
		{
			string json = File.ReadAllText(path);
			_pgs.world = JsonUtility.FromJson<worldState>(json);
		}


		if(!generated)
		{
			// Ten leaders, one per localized key lead0 to lead9: money 1,000,000 to 499,999,999,
			// fans 200,000 to 19,999,999 and points 7,000 to 24,999.
			for(int i = 0; i < 10; i++)
			{
				worldLeader newLead = new worldLeader();
				newLead.name = LocalizationText.GetText("lead"+i+"_name");
				newLead.money = Random.Range(1000000,500000000);
				newLead.fans = Random.Range(200000,20000000);
				newLead.points = Random.Range(7000,25000);
				// Random.Range(-1,2) yields -1, 0 or 1, and 0 becomes 1, so a leader gets
				// multiplier 1 with chance 2/3 and -1 with chance 1/3.
				newLead.good_multipiler = Random.Range(-1,2);
				if(newLead.good_multipiler == 0)
				{
					newLead.good_multipiler = 1;
				}
				leaders.Add(newLead);
			}


			// Trend is 0 to 3, and the next change comes 7 to 17 days from now.
			trands = Random.Range(0,4);
			nextTrands = _pgs.currentDay + Random.Range(7,18);
			generated = true;
			save(_pgs);
		}
	}
	
	#endregion

	#region save
	public  void save(PlayerGameState _pgs)
	{
		string json = JsonUtility.ToJson(_pgs.world);
		File.WriteAllText(Application.persistentDataPath + "/worldState.gdf",json);
	}
	#endregion

	/// <summary>
	/// Advances the rivals one step, ranks the player and saves. The trend rerolls only once
	/// currentDay is past nextTrands, not on that day itself.
	/// </summary>
	public void regenerateWorld(PlayerGameState _pgs)
	{
		if(_pgs.currentDay > nextTrands)
		{
			trands = Random.Range(0,4);
			nextTrands = _pgs.currentDay + Random.Range(7,18);
		}

		for(int i = 0; i < leaders.Count; i ++)
		{
			// Money gains 1,000 to 99,999 and fans 2,000 to 4,999, signed by the multiplier; both
			// are then floored at 0.
			int newMoney = Random.Range(1000,100000)*leaders[i].good_multipiler;
			int newFans = Random.Range(2000,5000)*leaders[i].good_multipiler;
			leaders[i].money += newMoney;
			leaders[i].fans += newFans;

			if(leaders[i].money < 0)
			{
				leaders[i].money = 0;
			}
			if(leaders[i].fans < 0)
			{
				leaders[i].fans = 0;
			}

			// Points are replaced, not accumulated, by 200 to 1,999 times the old multiplier, so a
			// leader with -1 gets negative points. The multiplier is then rerolled for the next
			// step.
			leaders[i].points = Random.Range(200,2000)*leaders[i].good_multipiler;
			
			leaders[i].good_multipiler = Random.Range(-1,2);
			
			if(leaders[i].good_multipiler == 0)
			{
				leaders[i].good_multipiler = 1;
			}
		}
		
		// Place is 1 plus the number of leaders strictly above your_points, so ties do not push
		// the player down: 1,500 against 1,800, 1,500 and -400 gives place 2. First place unlocks
		// the leadership achievement both in game and through gplay.
		int place = 1;
		double currentPoints = your_points;
		for(int i = 0; i < leaders.Count ; i ++)
		{
			if(leaders[i].points > currentPoints)
			{
				place++;
			}
		}
		if(place == 1)
		{
			_pgs.achivements.unlockAchivement(_pgs,"leadership",250000);
			_pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_LEADERSHIP");
		}
		save(_pgs);
	}
	
}


[System.Serializable]
public class worldLeader
{
	public string name = string.Empty;
	public double points;
	public double money;
	public double fans;
	public int good_multipiler;
}


/// <summary>
/// Redeems the code typed in _promoField. _ajaxLoader is hidden when the request finishes, and
/// _bonusType holds the reward panels: index 0 for adv packs, 1 for base packs and 2 for mega
/// packs.
/// </summary>
[System.Serializable]
public class promotionalWorker
{
	public UnityEngine.UI.InputField _promoField;
	public GameObject _ajaxLoader;
	public GameObject _bonusWindow;
	public GameObject[] _bonusType;

	private requestBaseModel _responce;
	private promotionalModel _promo;


	/// <summary>
	/// Coroutine: it must be run through StartCoroutine, and it yields until the POST with
	/// language, code and a fixed game id completes.
	/// </summary>
	public IEnumerator sendPromoCode(PlayerGameState _pgs)
	{
		WWWForm form = new WWWForm();
		form.AddField("lang", _pgs.globalGameObject.GetComponent<GlobalGameState>().current_lang);
		form.AddField("code", _promoField.text);
		form.AddField("game", "freelancer");
		
		
		WWW request = new WWW("https://gs.example/api/promo/send/", form);
		yield return request;


		
		_ajaxLoader.SetActive(false);

		
		// A transport error shows the request's error text; a response whose complete flag is
		// false shows the server's message instead.
		if(request.error != null)
		{
			_pgs.showDialogue(LocalizationText.GetText("promo_error"), request.error);
		}
		else
		{
			try 
			{
				Debug.Log(request.text);
				_responce = JsonUtility.FromJson<requestBaseModel>(request.text);
				if(!_responce.complete)
				{
					_pgs.showDialogue(LocalizationText.GetText("promo_error"), _responce.message);
				}
				else
				{
					for(int i = 0; i < _bonusType.Length; i ++)
					{
						_bonusType[i].SetActive(false);
					}
					_bonusWindow.SetActive(true);
					
					// The same response text is parsed a second time, as promotionalModel, to read
					// awardType.
					_promo = JsonUtility.FromJson<promotionalModel>(request.text);
					// Base packs add diamonds only, while adv and mega packs add diamonds and
					// money, each saved at once. An unknown awardType grants nothing and leaves
					// every panel hidden, though the window is open and ads are still turned off
					// below.
					switch(_promo.awardType)
					{
					case "base_pack1":
						_bonusType[1].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 150;
						_pgs.baseStates.save();
						break;
					case "base_pack2":
						_bonusType[1].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 350;
						_pgs.baseStates.save();
						break;
					case "base_pack3":
						_bonusType[1].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 550;
						_pgs.baseStates.save();
						break;
					case "adv_pack1":
						_bonusType[0].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 50;
						_pgs.baseStates.money = _pgs.baseStates.money + 25000;
						_pgs.baseStates.save();
						break;
					case "adv_pack2":
						_bonusType[0].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 150;
						_pgs.baseStates.money = _pgs.baseStates.money + 90000;
						_pgs.baseStates.save();
						break;
					case "adv_pack3":
						_bonusType[0].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 350;
						_pgs.baseStates.money = _pgs.baseStates.money + 200000;
						_pgs.baseStates.save();
						break;
					case "mega_pack1":
						_bonusType[2].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 250;
						_pgs.baseStates.money = _pgs.baseStates.money + 100000;
						_pgs.baseStates.save();
						break;
					case "mega_pack2":
						_bonusType[2].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 450;
						_pgs.baseStates.money = _pgs.baseStates.money + 250000;
						_pgs.baseStates.save();
						break;
					case "mega_pack3":
						_bonusType[2].SetActive(true);
						_pgs.baseStates.diamonds = _pgs.baseStates.diamonds + 850;
						_pgs.baseStates.money = _pgs.baseStates.money + 500000;
						_pgs.baseStates.save();
						break;
					}
					// Any completed redemption turns ads off for this session and in PlayerPrefs
					// under enabled_ads.
					_pgs.enabledAds = false;
					PlayerPrefs.SetInt("enabled_ads",0);
				}
			}
			catch
			{
				// Any exception thrown while parsing or applying the response shows the parsing
				// error dialogue instead.
				_pgs.showDialogue(LocalizationText.GetText("promo_error"), LocalizationText.GetText("parsing_error"));
			}
			
		}
	}



}


[System.Serializable]
public class statsReciever
{
	private requestBaseModel _responce;
	/// <summary>
	/// Coroutine that posts the game id, a fixed key and the language, then yields until the
	/// request completes; the response is not read.
	/// </summary>
	public  IEnumerator sendStats(PlayerGameState _pgs)
	{
		WWWForm form = new WWWForm();
		form.AddField("game", "freelancer");
		form.AddField("key", "STATS_API_KEY");
		form.AddField("lang", _pgs.globalGameObject.GetComponent<GlobalGameState>().current_lang);
		
		
		WWW request = new WWW("https://gs.example/api/stats/send_stats/", form);
		yield return request;
	}
}
