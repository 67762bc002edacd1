using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the fan count with "N0" group separators, refreshed every frame.
/// </summary>
public class fansUpdator : MonoBehaviour {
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

		_text.text = _pgs.fans.peoples.ToString("N0");

	}
}
