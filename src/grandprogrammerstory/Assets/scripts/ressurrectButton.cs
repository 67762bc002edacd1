/*
 * Revives the player for 200 diamonds. The button is enabled at 200 or more. Resurrect spends the
 * diamonds, refills health and food to 100, saves, restarts the game loop and plays the shared
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ressurrectButton : MonoBehaviour {
	public PlayerGameState _pgs;

	private Button _btn;
	
	// Use this for initialization
	void Start () {
		
		_btn = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
		if (_pgs.baseStates.diamonds < 200) {
			_btn.interactable = false;
		} else {
			_btn.interactable = true;
		}
	}
	
	public void Resurrect()
	{
		_pgs.baseStates.diamonds -= 200;
		_pgs.baseStates.heal = 100;
		_pgs.baseStates.eat = 100;

		_pgs.baseStates.save ();

		_pgs.toggleGameLoop (true);
		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
}
