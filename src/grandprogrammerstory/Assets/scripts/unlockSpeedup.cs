/*
 * Unlocks speed-up for 200 diamonds, with the button enabled when the player can afford it. The
 * flag is set on the shared state and stored in PlayerPrefs as "unlocked_speedup".
 */
using UnityEngine;
using UnityEngine.UI;

public class unlockSpeedup : MonoBehaviour {
	public PlayerGameState _pgs;

	private Button _btn;

	// Use this for initialization
	void Start () {
	
		_btn = gameObject.GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
	
		_btn.interactable = (_pgs.baseStates.diamonds < 200) ? false : true;
	}
	
	public void unlockSpeedupClick()
	{
		_pgs.baseStates.diamonds -= 200;
		_pgs.speedUnlocked = 1;
		PlayerPrefs.SetInt ("unlocked_speedup", 1);

		GameObject.Find ("_moneyNotyWorker").GetComponent<AudioSource> ().Play ();
	}
}
