using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows daily diamond income as "+N" followed by the "mgpd" unit text.
/// </summary>
public class miningMachineUpdator : MonoBehaviour {
	public PlayerGameState _pgs;

	private Text _text;

	// Use this for initialization
	void Start () {
		_text = gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		_text.text = "+" + _pgs.diamondsPerDay.ToString("N0") + " " + LocalizationText.GetText("mgpd");
	}
}
