/*
 * Lets the player finish the project in work by paying diamonds. The price equals the unfinished
 * percentage of the project, and completeProject pays it and sets the created points to the goal.
 */
using UnityEngine;
using UnityEngine.UI;

public class completeBtn : MonoBehaviour {
	public PlayerGameState _pgs;
	public Text _priceLabel;

	private Button _btn;


	// Use this for initialization
	void Start () {
		_btn = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		int price = calculatePrice ();
		
		if (price <= 0) {
			_btn.interactable = false;
			_priceLabel.text = "0";
		} else {
			_priceLabel.text = price.ToString ("N0");
			
			if (_pgs.baseStates.diamonds < price) {
				_btn.interactable = false;
			} else {
				_btn.interactable = true;
			}
		}
	}
	
	public void completeProject()
	{
		int price = calculatePrice ();
		_pgs.baseStates.diamonds -= price;
		_pgs.baseStates.save ();

		_pgs.projects.projectInWork.createdPoints = _pgs.projects.projectInWork.points;
		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
	
	int calculatePrice()
	{
		int price = 25;
		
		// Example: 30 of 120 points done is 25%, so the price is 100 − 25 = 75 diamonds. A
		// finished project costs 0, which disables the button.
		float npPerc = _pgs.projects.projectInWork.createdPoints * 100f / _pgs.projects.projectInWork.points;
		price = 100 - Mathf.RoundToInt (npPerc);
			
		return price;
	}
}
