using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the achievement count in the first child Text, refreshed every frame.
/// </summary>
public class achivementCounter : MonoBehaviour {
	public GameObject playerState;

	private PlayerGameState _pgs;
	private Text _text;

	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_text = gameObject.GetComponentInChildren<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		_text.text = _pgs.achivements.getCount().ToString();
	}
}
