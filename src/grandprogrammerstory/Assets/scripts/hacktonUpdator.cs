using UnityEngine;
using UnityEngine.UI;

public class hacktonUpdator : MonoBehaviour {
	public GameObject playerState;

	private PlayerGameState _pgs;
	private Text _text;

	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState>();
		_text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Days left until the next hackathon. For example, nextHackathone 30 and currentDay 25
		// show 5.
		int hackathone = _pgs.hackthones.nextHackathone - _pgs.currentDay;
		_text.text = hackathone.ToString("N0") + LocalizationText.GetText ("hackbar_sub");
	}
}
