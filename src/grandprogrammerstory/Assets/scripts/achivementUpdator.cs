/*
 * Enables its button and shows the unlocked marker once the shared achievement list holds an entry
 * with this code. The button is reset to disabled every frame, but the marker is never hidden
 * again here.
 */
using UnityEngine;
using UnityEngine.UI;

public class achivementUpdator : MonoBehaviour {
	public GameObject playerState;
	public GameObject unlocked;
	
	public string code = string.Empty;
	
	private PlayerGameState _pgs;
	private Button _btn;
	
	// Use this for initialization
	void Start () {	
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_btn = gameObject.GetComponent<Button> ();
	}
	
	// Update is called once per frame
	void Update () {
		_btn.interactable = false;
		
		for(int i = 0; i < _pgs.achivements.list.Count; i++) {
			if(_pgs.achivements.list[i].code == code) {
				_btn.interactable = true;
				unlocked.SetActive(true);
			}
		}
	}
}
