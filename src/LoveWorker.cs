/*
 * Runs a relationship minigame around a love percentage from 0 to 100. The percentage rises or
 * falls as the player pays for randomly offered actions, and it decays on its own when visits
 * lapse. Start restores the percentage and the next allowed day from PlayerPrefs, then starts a
 * 30-second decay loop. showLovePanel gates access by level and day and deals random actions onto
 * the buttons, and loveAction reads back the action each button was dealt. Every change to the
 * percentage is written to PlayerPrefs, and the new value switches two base-state flags at 40 and
 * 80.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class LoveWorker : MonoBehaviour
{
	/// <summary>
	/// Not loaded from PlayerPrefs, so after a restart it keeps its inspector value until
	/// loveAction sets it.
	/// </summary>
	public int latestVisit;
	public int nextTry;
	public int loveCounter;
	public GameObject playerState;
	public GameObject loveMain;
	public GameObject loveCounterText;
	public GameObject loveDisabled;
	public GameObject loveDisabledText;
	public GameObject winPanel;
	public GameObject losePanel;
	public GameObject[] actionButtons;
	public loveActions[] actions;

	private PlayerGameState _pgs;

	void Start() 
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		nextTry = PlayerPrefs.GetInt("lovetime", 0);
		loveCounter = PlayerPrefs.GetInt("lovestate", 0);
		changeLove();
	}
	
	void Update () 
	{		
	}
	
	private void changeLove()
	{
		StartCoroutine(changeLoveState());
	}
	
	private IEnumerator changeLoveState()
	{	
		yield return new WaitForSeconds(30);
		// Int Range excludes its upper bound, so the grace period is 2 or 3 days; with latestVisit
		// 10 the next visit is 12 or 13, and decay starts on day 13 or 14.
		int _nextVisit = latestVisit + UnityEngine.Random.Range(2, 4);
		if (_nextVisit < _pgs.currentDay && loveCounter > 0)
		{
			// Each 30-second tick takes 1 or 2 points, clamped below at 0.
			loveCounter -= UnityEngine.Random.Range(1, 3);
			if (loveCounter < 0)
			{
				loveCounter = 0;
			}
			PlayerPrefs.SetInt("lovestate", loveCounter);
		}
		// Starts a fresh coroutine instead of looping, so the check repeats every 30 seconds while
		// the object stays active.
		changeLove();
	}
	
	public void showLovePanel()
	{
		// The level gate is checked first, so a low-level player sees the level message even
		// during the cooldown.
		if (_pgs.baseStates.level < 15)
		{
			loveMain.SetActive(false);
			winPanel.SetActive(false);
			losePanel.SetActive(false);
			loveDisabled.SetActive(true);
			
			loveDisabledText.GetComponent<Text>().text = LocalizationText.GetText("girl_nolevel");
		}
		else if (_pgs.currentDay < nextTry)
		{
			loveMain.SetActive(false);
			winPanel.SetActive(false);
			losePanel.SetActive(false);
			loveDisabled.SetActive(true);
			
			loveDisabledText.GetComponent<Text>().text = LocalizationText.GetText("girl_tired");
		}
		else
		{
			loveMain.SetActive(true);
			winPanel.SetActive(false);
			losePanel.SetActive(false);
			loveDisabled.SetActive(false);
		
			loveCounterText.GetComponent<Text>().text = loveCounter + "%";					
			for (int i = 0; i < actionButtons.Length; ++i)
			{
				// Each button draws on its own, so two buttons can offer the same action; the
				// drawn index and price are stored on the button for loveAction.
				int _randomIndex = UnityEngine.Random.Range(0, actions.Length);
				LoveAction _loveActionController = actionButtons[i].GetComponent<LoveAction>();
				_loveActionController.action_index = _randomIndex;
				_loveActionController.action_price = actions[_randomIndex].price;
				_loveActionController.action_text.text = LocalizationText.GetText(actions[_randomIndex].label) + " (" + actions[_randomIndex].price.ToString("N0") + "$)"; 
			}
		}
	}
	
	public void loveAction(int action)
	{
		// action is a button index, not an index into actions; it depends on showLovePanel having
		// dealt actions to the buttons first.
		LoveAction _loveActionController = actionButtons[action].GetComponent<LoveAction>();
		int _choice = _loveActionController.action_index;
		latestVisit = _pgs.currentDay;
		// The price is charged before the outcome is known, on success and failure alike, and a
		// negative entry is queued for the money popup.
		_pgs.baseStates.money -= actions[_choice].price;
		_pgs.moneyhistnoty.create(-1 * actions[_choice].price, _pgs);
		// Fails when the action needs more love than the player has; e.g. a counter of 45 against
		// needRel 50 loses 5 to 14 points and ends between 31 and 40.
		if (actions[_choice].needRel > loveCounter)
		{
			loveCounter -= UnityEngine.Random.Range(5, 15);
			if (loveCounter < 0)
			{
				loveCounter = 0;
			}	
			
			PlayerPrefs.SetInt("lovestate", loveCounter);
			nextTry = _pgs.currentDay + UnityEngine.Random.Range(1, 3);
			PlayerPrefs.SetInt("lovetime", nextTry);
			
			// Flags follow the new counter: eating at 40 or more, heal at 80 or more; in the
			// example above a loss of exactly 5 leaves 40, so eating stays on.
			if (loveCounter < 40)
			{
				_pgs.baseStates.recursing_eating = 0;
			}
			else
			{
				_pgs.baseStates.recursing_eating = 1;
			}
			
			if (loveCounter < 80)
			{
				_pgs.baseStates.recursing_heal = 0;
			}
			else
			{
				_pgs.baseStates.recursing_heal = 1;
			}
			
			loveMain.SetActive(false);
			winPanel.SetActive(false);
			losePanel.SetActive(true);
			loveDisabled.SetActive(false);						
			
			_pgs.baseStates.save();
		}
		else
		{
			_pgs.achivements.unlockAchivement(_pgs, "makelove", 3500);
			
			// The gain runs from relMin to relMax - 1 and is capped at 100.
			loveCounter += UnityEngine.Random.Range(actions[_choice].relMin, actions[_choice].relMax);
			if (loveCounter > 100)
			{
				loveCounter = 100;
			}
			
			PlayerPrefs.SetInt("lovestate", loveCounter);
			// Success and failure set the same cooldown of 1 or 2 days.
			nextTry = _pgs.currentDay + UnityEngine.Random.Range(1, 3);
			PlayerPrefs.SetInt("lovetime", nextTry);
			
			if (loveCounter < 40)
			{
				_pgs.baseStates.recursing_eating = 0;
			}
			else
			{
				_pgs.baseStates.recursing_eating = 1;
			}
			
			if (loveCounter < 80)
			{
				_pgs.baseStates.recursing_heal = 0;
			}
			else
			{
				_pgs.baseStates.recursing_heal = 1;
			}
			
			loveMain.SetActive(false);
			winPanel.SetActive(true);
			losePanel.SetActive(false);
			loveDisabled.SetActive(false);
			
			_pgs.baseStates.save();
		}
	}
}

[System.Serializable]
public class loveActions
{
	public int price;
	public string label = string.Empty;
	public int relMin;
	public int relMax;
	/// <summary>
	/// The love percentage the counter must reach for the action to succeed; relMin and relMax
	/// bound the gain on success.
	/// </summary>
	public int needRel;
}
