/*
 * Buys a mining upgrade with diamonds. The button is enabled when diamonds cover the price, and
 * buyUpgradeForMining adds value to the daily diamond yield and stores the new yield under
 * "diamonds_per_day".
 */
using UnityEngine;
using UnityEngine.UI;

public class miningMachineUpgrade : MonoBehaviour {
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
	
	public void buyUpgradeForMining()
	{
		_pgs.baseStates.diamonds -= price;
		_pgs.diamondsPerDay += value;
		PlayerPrefs.SetInt ("diamonds_per_day", _pgs.diamondsPerDay);

		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
}
