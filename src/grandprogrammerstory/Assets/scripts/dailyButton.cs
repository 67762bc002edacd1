/*
 * Grants the daily reward for the day stored in last_day, where any day other than 1 to 4,
 * including 5, gives 20 diamonds. It then advances the day, wrapping 5 back to 1, and saves it in
 * PlayerPrefs.
 */
using UnityEngine;

public class dailyButton : MonoBehaviour {
	public PlayerGameState _pgs;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void getDailyBonus()
	{
		if (_pgs.last_day == 1) {
			_pgs.baseStates.money += 10000;
		} else if (_pgs.last_day == 2) {
			_pgs.baseStates.money += 50000;	
		}  else if (_pgs.last_day == 3) {
			_pgs.baseStates.diamonds += 5;	
		}  else if (_pgs.last_day == 4) {
			_pgs.baseStates.money += 150000;	
		} else {
			_pgs.baseStates.diamonds += 20;
		}
		_pgs.baseStates.save ();

		_pgs.last_day = (_pgs.last_day == 5) ? 1 : _pgs.last_day + 1;
		PlayerPrefs.SetInt ("last_day", _pgs.last_day);
	}
}
