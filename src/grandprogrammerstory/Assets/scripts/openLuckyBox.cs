/*
 * A lucky box that costs 50 diamonds. buyLuckyBox draws one of five award kinds and applies a
 * random amount. It then shows the localized award text with the matching award image, saves base
 * states and plays the shared sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class openLuckyBox : MonoBehaviour {
	public PlayerGameState _pgs;

	public Text award_type;
	public Text award_value;
	public GameObject[] award_images;

	private Button _btn;
	private int current_award;
	private int val;

	private int price = 50;

	// Use this for initialization
	void Start () {
		
		_btn = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		
		_btn.interactable = (_pgs.baseStates.diamonds < price) ? false : true;
	}
	
	public void buyLuckyBox()
	{
		_pgs.baseStates.diamonds -= price;
		// Random.Range(0, 5) yields 0 to 4 with equal chance: 0 is diamonds, 1 a perk, 2 points
		// per click, 3 money and 4 fans. award_images is indexed by the same number.
		current_award = Random.Range (0, 5);

		switch(current_award) {
			case 0:
				val = Random.Range(50, 350);
				_pgs.baseStates.diamonds += val;
				award_value.text = "+" + val.ToString("N0") + " " + LocalizationText.GetText("lb_award_type" + current_award + "_fix");
				break;
			case 1:
				val = Random.Range(20, 200);
				// Picks one of eight perks, 0 to 7. The perk number is appended to the text key;
				// for example, lb_award_type1_fix_3 is used for marketing.
				int perkType = Random.Range(0, 8);
				
				if(perkType == 0) {
					_pgs.perks.design += val;
				} else if(perkType == 1) {
					_pgs.perks.gameDesign += val;
				} else if(perkType == 2) {
					_pgs.perks.management += val;
				} else if(perkType == 3) {
					_pgs.perks.marketing += val;
				} else if(perkType == 4) {
					_pgs.perks.modeling += val;
				} else if(perkType == 5) {
					_pgs.perks.programming += val;
				} else if(perkType == 6) {
					_pgs.perks.speed += val;
				} else if(perkType == 7) {
					_pgs.perks.luck += val;
				}
				_pgs.perks.save(_pgs);
				award_value.text = "+" + val.ToString("N0") + " " + LocalizationText.GetText("lb_award_type" + current_award + "_fix_" + perkType);
				break;
			case 2:
				val = Random.Range(10, 250);
				_pgs.pointclick_value += val;
				PlayerPrefs.SetInt("pointclick_val", _pgs.pointclick_value);
				award_value.text = "+" + val.ToString("N0") + " " + LocalizationText.GetText("lb_award_type" + current_award + "_fix");
				break;
			case 3:
				val = Random.Range(5000, 100000);
				int balance = _pgs.baseStates.money + val;
				// Clamps the new balance at two billion. A sum that overflows int wraps negative,
				// falls below minus one billion and is also set to two billion.
				balance = (balance > 2000000000 || balance < -1000000000) ? 2000000000 : balance;
				_pgs.baseStates.money = balance;
				award_value.text = "+" + val.ToString("N0") + " " + LocalizationText.GetText("lb_award_type" + current_award + "_fix");
				break;
			case 4:
				val = Random.Range(500, 25000);
				_pgs.fans.peoples += val;
				_pgs.fans.save(_pgs);
				award_value.text = "+" + val.ToString("N0") + " " + LocalizationText.GetText("lb_award_type" + current_award + "_fix");
				break;
		}
		
		award_type.text = LocalizationText.GetText ("lb_award_type" + current_award);
		
		for(int i = 0; i < award_images.Length; i++) {
			if(i == current_award) {
				award_images[i].SetActive(true);
			} else {
				award_images[i].SetActive(false);
			}
		}
		
		// Base states are saved once after the switch. Perks and fans are saved inside their own
		// cases, and the click value goes to PlayerPrefs.
		_pgs.baseStates.save ();
		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
}
