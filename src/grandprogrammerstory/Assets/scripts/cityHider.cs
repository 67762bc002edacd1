/*
 * Each frame, toggles elements by whether the player is in the city. Elements with hideInCity are
 * shown only outside the city; all others are shown only inside it.
 */
using UnityEngine;

public class cityHider : MonoBehaviour {
	public GameObject playerState;
	public cityHiderElement[] chElem;

	private PlayerGameState _pgs;

	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState>();
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < chElem.Length; i++) {
			cityHiderElement _ch = chElem[i];
			if(!_pgs.is_in_city) {
				if(!_ch.hideInCity) {
					_ch.element.SetActive(false);
				} else {
					_ch.element.SetActive(true);
				}
			} else {
				if(!_ch.hideInCity) {
					_ch.element.SetActive(true);
				} else {
					_ch.element.SetActive(false);
				}
			}
		}
	}
}

[System.Serializable]
public class cityHiderElement {
	/// <summary>
	/// True means the element is visible only while the player is outside the city.
	/// </summary>
	public bool hideInCity;
	public GameObject element;
}
