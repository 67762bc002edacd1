using UnityEngine;

public class showIAPWindow : MonoBehaviour {
	public PlayerGameState _pgs;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Opens the store only after IAP has initialized, pausing the game loop. Otherwise it shows an
	/// error dialogue.
	/// </summary>
	public void showIAPWindowClick()
	{
		if (_pgs.IsInitialized ()) {
			_pgs.IAPStorePanel.SetActive (true);
			_pgs.toggleGameLoop (false);
		} else {
			_pgs.showDialogue(LocalizationText.GetText("error_title"), LocalizationText.GetText("iap_init_error"));
		}
	}
}
