/*
 * Buys a per-click upgrade with diamonds. The button is enabled when diamonds cover the price.
 * buyUpgradeForHand adds value to points per click and stores it under "pointclick_val", the same
 * key the lucky box writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeHand : MonoBehaviour {
	public PlayerGameState _pgs;
	
	public int price;
	public int value;
	
	private Button _btn;
	
	// Use this for initialization
	void Start () {
		
		_btn = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		
		_btn.interactable = (_pgs.baseStates.diamonds < price) ? false : true;
	}
	
	public void buyUpgradeForHand()
	{
		_pgs.baseStates.diamonds -= price;
		_pgs.pointclick_value += value;
		PlayerPrefs.SetInt ("pointclick_val", _pgs.pointclick_value);
		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
}
