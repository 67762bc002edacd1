/*
 * The icon for one day of the daily-reward strip. The arrow marks the day equal to last_day. That
 * day and all earlier days show the green sprite, while later days show gray; for example,
 * last_day 3 makes days 1 to 3 green.
 */
using UnityEngine;
using UnityEngine.UI;

public class dailyIconUpdator : MonoBehaviour {
	public PlayerGameState _pgs;
	public GameObject arrow;
	public Sprite green;
	public Sprite gray;
	public int day_index = 1;

	private bool is_current_day;
	private bool is_after_day;

	private Image _iconHolder;

	// Use this for initialization
	void Start () {
		_iconHolder = gameObject.GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		is_current_day = (day_index == _pgs.last_day) ? true : false;
		is_after_day = (day_index <= _pgs.last_day) ? true : false;

		if(is_current_day) {
			arrow.SetActive(true);
		} else {
			arrow.SetActive(false);
		}

		if(is_after_day) {
			_iconHolder.overrideSprite = green;
		} else {
			_iconHolder.overrideSprite = gray;
		}
	}
}
