/*
 * Sells a food or medicine item. Update enables the button and sets a hint from money and level.
 * buyElement, wired to the button, adds health and food, charges the price, saves, plays a sound
 * and flashes buyedPanel through the showPanel coroutine. Items that only heal also unlock a
 * first-aid achievement, both locally and on the play-services object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EatElement : MonoBehaviour {
	public GameObject buyedPanel;
	public GameObject playerState;
	public GameObject elementHint;
	
	public AudioSource _audio;
	
	public int needMoney;
	public int needLevel = 1;
	public int addToHeal;
	public int addToFood;
	
	private PlayerGameState _pgs;
	private Button _btn;
	private Text _hint;
	
	private CanvasRenderer _bpan_render;
	private Image _bpan_img;
	
	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_btn = GetComponent<Button> ();
		_hint = elementHint.GetComponent<Text> ();
		
		_bpan_render = buyedPanel.GetComponent<CanvasRenderer> ();
		_bpan_img = buyedPanel.GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (_pgs.baseStates.money < needMoney) 
		{
			_btn.interactable = false;
			_hint.text = LocalizationText.GetText("no_money");
		} else if (_pgs.baseStates.level < needLevel) {
			_btn.interactable = false;
			_hint.text = LocalizationText.GetText("no_level");
		} else {
			_btn.interactable = true;
			_hint.text = LocalizationText.GetText("buy_element");
		}
	}
	
	public void buyElement()
	{
		if (_pgs.baseStates.money >= needMoney && _pgs.baseStates.level >= needLevel) {
			// Health and food are capped at 100: with heal 80 and addToHeal 30, the sum 110 is not
			// below 100, so heal becomes 100.
			_pgs.baseStates.heal = (_pgs.baseStates.heal + addToHeal < 100) ? _pgs.baseStates.heal + addToHeal : 100;
			_pgs.baseStates.eat = (_pgs.baseStates.eat + addToFood < 100) ? _pgs.baseStates.eat + addToFood : 100;
			_pgs.baseStates.money -= needMoney;
			_pgs.baseStates.save();
			_audio.Play ();
			StartCoroutine(showPanel());

			// Only items that restore health and give no food count toward the achievement.
			if(addToHeal > 0 && addToFood <= 0) {
				_pgs.achivements.unlockAchivement(_pgs, "first_aid", 350);
				_pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_PLACEHOLDER");
			}
		}
	}

	/// <summary>
	/// Fades the panel from transparent up to half opacity over one second. It then starts a
	/// one-second fade out but deactivates the panel after half a second, roughly halfway through
	/// the fade.
	/// </summary>
	IEnumerator showPanel() {
		buyedPanel.SetActive(true);
		// Setting the renderer alpha to 0 first makes the crossfade start from invisible.
		_bpan_render.SetAlpha (0.0f); 
		_bpan_img.CrossFadeAlpha (0.5f, 1.0f, false);
		
		yield return new WaitForSeconds(1);
		_bpan_img.CrossFadeAlpha (0.0f, 1.0f, false);
		yield return new WaitForSeconds(0.5f);
		buyedPanel.SetActive(false);
	}
}
