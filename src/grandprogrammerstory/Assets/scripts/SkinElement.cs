/*
 * A shop entry for a character skin. Ownership is kept in PlayerPrefs under "skin_" plus skinCode
 * with the value 1, and the worn skin is stored under "skin_active". Update disables the button
 * for the skin already worn, or for an unowned skin the player can't afford. buySkin buys and
 * wears an unowned skin, or simply wears an owned one, then closes the panel and resumes the game
 * loop.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinElement : MonoBehaviour {
	public GameObject mainPanel;
	public GameObject playerState;
	public string skinCode = string.Empty;
	
	public int needMoney;
	
	private PlayerGameState _pgs;
	private Button _btn;
	
	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_btn = GetComponent<Button> ();
	}
	
	// Update is called once per frame
	void Update () {

		int check = PlayerPrefs.GetInt ("skin_" + skinCode, 0);
		bool is_buyed = (check == 1) ? true : false;

		string active_skin = PlayerPrefs.GetString ("skin_active", "NAN");

		if (is_buyed) {
			if(active_skin == skinCode) {
				_btn.interactable = false;
			} else {
				_btn.interactable = true;
			}
		} else {
			if (_pgs.baseStates.money < needMoney) {
				_btn.interactable = false;
			} else {
				_btn.interactable = true;
			}
		}
	}
	
	public void buySkin()
	{
		int check = PlayerPrefs.GetInt ("skin_" + skinCode, 0);
		bool is_buyed = (check == 1) ? true : false;
		
		// An owned skin is never charged again, because the second branch wears it without
		// touching money.
		if (_pgs.baseStates.money >= needMoney && !is_buyed) {
			
			PlayerPrefs.SetInt("skin_" + skinCode, 1);
			PlayerPrefs.SetString("skin_active", skinCode);
			
			_pgs.baseStates.money -= needMoney;

			_pgs.moneyhistnoty.create(-1 * needMoney, _pgs);

			_pgs.baseStates.save();

			mainPanel.SetActive (false);
			_pgs.toggleGameLoop(true);
		}  else if(is_buyed) {
			PlayerPrefs.SetString("skin_active", skinCode);
			mainPanel.SetActive (false);
			_pgs.toggleGameLoop(true);
		}
	}
}
