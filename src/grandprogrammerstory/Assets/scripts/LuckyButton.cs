/*
 * A lottery ticket whose tier is chosen by index 0 to 3. Update enables the button when money
 * covers the ticket price. tryLuck rolls the draw, then either charges the price or credits the
 * prize, saves, switches from the state panel to the win or lose panel and shows an ad. The prices
 * appear in both Update and tryLuck, so they must be changed in both places.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckyButton : MonoBehaviour {
	public int index;
	public GameObject playerState;
	public GameObject statePanel;
	public GameObject winPanel;
	public GameObject winText;
	public GameObject losePanel;

	public AudioSource audios;

	private PlayerGameState _pgs;
	private Button _btn;
	private Text _text;
	
	private void Start() {
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_text = winText.GetComponent<Text> ();
		_btn = gameObject.GetComponent<Button> ();
	}

	public void Update() {
		// An index outside 0 to 3 leaves the price at 0, so the button stays enabled.
		int price = 0;

		if (index == 0) {
			price = 4000;
		} else if (index == 1) {
			price = 15000;
		} else if (index == 2) {
			price = 50000;
		} else if (index == 3) {
			price = 100000;
		}

		if (_pgs.baseStates.money < price) {
			_btn.interactable = false;
		} else {
			_btn.interactable = true;
		}
	}
	
	public void tryLuck()
	{
		bool is_win = false;
		int price = 0;
		int notyPrice = 0;

		audios.Play ();
		
		// Each tier wins with a chance of 1 in N and pays N times its price. For index 1,
		// Random.Range(0, 4) yields 0 to 3 and wins on 0, a 25% chance, paying 15000 × 4 = 60000.
		if (index == 0) {
			notyPrice = 4000;
			int rand = Random.Range(0, 2);
			if(rand == 0) {
				is_win = true;
				price = notyPrice * 2;
			} else {
				is_win = false;
			}
		} else if (index == 1) {
			notyPrice = 15000;
			int rand = Random.Range(0, 4);
			if(rand == 0) {
				is_win = true;
				price = notyPrice * 4;
			} else {
				is_win = false;
			}
		} else if (index == 2) {
			notyPrice = 50000;
			int rand = Random.Range(0, 8);
			if(rand == 0) {
				is_win = true;
				price = notyPrice * 8;
			} else {
				is_win = false;
			}
		} else if (index == 3) {
			notyPrice = 100000;
			int rand = Random.Range(0, 16);
			if(rand == 0) {
				is_win = true;
				price = notyPrice * 16;
			} else {
				is_win = false;
			}
		}

		if (!is_win) {
			_pgs.baseStates.money = _pgs.baseStates.money - notyPrice;
			_pgs.moneyhistnoty.create(-1* notyPrice, _pgs);
			_pgs.baseStates.save();
			
			losePanel.SetActive(true);
			winPanel.SetActive(false);
			statePanel.SetActive(false);
		} else {
			// On a win the ticket price is not deducted; only the prize is added.
			_pgs.baseStates.money = _pgs.baseStates.money + price;
			_pgs.moneyhistnoty.create(price, _pgs);
			_pgs.baseStates.save();
			
			losePanel.SetActive(false);
			winPanel.SetActive(true);
			statePanel.SetActive(false);
			
			_text.text = LocalizationText.GetText("lottery_win_pref") + price.ToString("N0") + "$";
		}
		
		_pgs.showDefaultAds();
	}
}
