/*
 * Shows tutorial hints one at a time. closeHint hides the current hint, advances the index and
 * saves it to PlayerPrefs, so after a restart the tutorial resumes at the first unseen hint.
 */
using UnityEngine;

public class TutorialHint : MonoBehaviour {
	public GameObject[] hints;
	private int currentHint;

	// Use this for initialization
	void Start () {
		currentHint = PlayerPrefs.GetInt ("tutorialHintIndex", 0);

		if (currentHint < hints.Length) {
			showHint ();
		} 
	}

	public void showHint() {
		hints [currentHint].SetActive (true);
	}

	public void closeHint() {
		hints [currentHint].SetActive (false);
		currentHint += 1;
		PlayerPrefs.SetInt ("tutorialHintIndex", currentHint);
		
		if (currentHint < hints.Length) {
			showHint ();
		} 
	}
}
