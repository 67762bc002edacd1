/*
 * Buys a fan-gaining plan. Update refreshes the price and fan-range labels and enables the button
 * only when money covers the price. buyPlan, wired to the button, charges the price, adds a random
 * number of fans, saves both, returns home and shows an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvestBTN : MonoBehaviour {
	public int price;
	public GameObject playerState;
	public GameObject priceTitle;
	public GameObject fanTitle;
	
	public int fanMin = 1000;
	public int fanMax = 2000;
	
	private PlayerGameState _pgs;
	private Button _btn;
	private Text _price;
	private Text _fans;

	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState>();
		_btn = gameObject.GetComponent<Button>();
		_price = priceTitle.GetComponent<Text>();
		_fans = fanTitle.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		_price.text = LocalizationText.GetText ("invest_price") + price.ToString("N0") + "$";
		_fans.text = LocalizationText.GetText ("invest_fans") + fanMin.ToString("N0") + " - " + fanMax.ToString("N0");
		
		if (_pgs.baseStates.money < price) {
			_btn.interactable = false;
		} else {
			_btn.interactable = true;
		}
	}
	
	public void buyPlan() {
		_pgs.baseStates.money = _pgs.baseStates.money - price;
		_pgs.moneyhistnoty.create (-1 * price, _pgs);
		_pgs.baseStates.save ();

		// Unity's integer Random.Range excludes its maximum, so with the defaults 1000 and 2000
		// the gain is 1000 to 1999.
		_pgs.fans.peoples = _pgs.fans.peoples + Random.Range (fanMin, fanMax);
		_pgs.fans.save (_pgs);

		_pgs.goToHome ();
		_pgs.showDefaultAds ();
	}
}
