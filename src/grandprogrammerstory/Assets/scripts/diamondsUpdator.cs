using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the diamond balance with group separators, refreshed every frame.
/// </summary>
public class diamondsUpdator : MonoBehaviour {
	public PlayerGameState _pgs;

	private Text _text;

	// Use this for initialization
	void Start () {
		_text = gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		_text.text = _pgs.baseStates.diamonds.ToString ("N0");
	}
}
