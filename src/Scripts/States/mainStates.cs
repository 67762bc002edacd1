/*
 * Holds the player's core progress (money, diamonds, level, experience, heal, eat and two
 * recursing counters) and stores each value as an int in PlayerPrefs under a fixed key. load reads
 * every key back, using defaults that match the field initializers, and save writes them all.
 * addExp adds experience and, when the total passes the level threshold, levels up, refills heal
 * and eat, pays money and diamonds, saves, and then uses the passed PlayerGameState for
 * notifications, achievements and the level-up panel.
 */
using UnityEngine;
using System;

[System.Serializable]
public class mainStates { 
	public bool first_run = true;
	public int money = 1000;
	public int diamonds = 10;
	public int level = 1;
	public int exp;
	public int heal = 100;
	public int eat = 100;
	public int recursing_heal;
	public int recursing_eating;

	public mainStates(){
	}

	public void load(){
		int first_run_int = PlayerPrefs.GetInt("first_run",1);
		// PlayerPrefs has no bool, so the flag is stored as 1 or 0; any stored value other than 1
		// reads as false.
		first_run = first_run_int == 1?true:false;
		money = PlayerPrefs.GetInt("player_money",1000);
		level = PlayerPrefs.GetInt("player_level",1);
		exp = PlayerPrefs.GetInt("player_exp",0);
		heal = PlayerPrefs.GetInt("player_heal",100);
		eat = PlayerPrefs.GetInt("player_eat",100);
		recursing_heal = PlayerPrefs.GetInt("recursing_heal",0);
		recursing_eating = PlayerPrefs.GetInt("recursing_eating",0);
		diamonds = PlayerPrefs.GetInt("player_diamonds",10);
	}

	public void save(){
		PlayerPrefs.SetInt("first_run",first_run?1:0);
		PlayerPrefs.SetInt("player_money",money);
		PlayerPrefs.SetInt("player_level",level);
		PlayerPrefs.SetInt("player_exp",exp);
		PlayerPrefs.SetInt("player_heal",heal);
		PlayerPrefs.SetInt("player_eat",eat);
		PlayerPrefs.SetInt("recursing_heal",recursing_heal);
		PlayerPrefs.SetInt("recursing_eating",recursing_eating);
		PlayerPrefs.SetInt("player_diamonds",diamonds);	
	}

	public void addExp(PlayerGameState _pgs, int addexp){
		// The threshold is 300 times the level read from _pgs.baseStates, so level 2 needs more
		// than 600.
		int expMax = _pgs.baseStates.level*100 + 200 * _pgs.baseStates.level;
		int new_exp = (exp+addexp);
		// The test is strict, so reaching the threshold exactly does not level up. Each call
		// raises at most one level: at level 1 with exp 250, adding 100 gives 350, so exp becomes
		// 50 and level becomes 2.
		if(new_exp > expMax){
			_pgs.showDefaultAds();
			int cexp = new_exp-expMax;
			exp = cexp;
			level = level + 1;
			heal=100;
			eat=100;
			// The reward uses the new level, so reaching level 2 pays 200.
			money = money + 100*level;
			diamonds = diamonds + 20;
			save();

			if(level == 10){
				_pgs.notify.create(LocalizationText.GetText("noty_now_projects"),_pgs);
				_pgs.notify.create(LocalizationText.GetText("noty_now_team"),_pgs);
				_pgs.notify.create(LocalizationText.GetText("noty_now_rinok"),_pgs);
			}
			// These checks run on every later level-up too; unlockAchivement skips codes already
			// in its list, so each award is paid once.
			if(level >= 5){
				_pgs.achivements.unlockAchivement(_pgs,"5level",1000);	
			}
			if(level >= 10){
				_pgs.achivements.unlockAchivement(_pgs,"10level",5000);
			}
			if(level >= 20){
				_pgs.achivements.unlockAchivement(_pgs,"20level",50000);
			}
			_pgs._nlvlpan.SetActive(true);
			// Pauses the game loop while the level-up panel is shown.
			_pgs.toggleGameLoop(false);

			_pgs._nlvlpan.GetComponent<AudioSource>().Play();

			_pgs.moneyhistnoty.create(100*level,_pgs);
		}else{
			exp = new_exp;
			save();
		}
	}

}
