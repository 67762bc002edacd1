/*
 * Each frame, shows the world object of the active skin and hides the others. When no skin has
 * been chosen ("NAN") or skin_1 is active, the skin_1 object is shown.
 */
using UnityEngine;

public class SkinUpdator : MonoBehaviour {
	public skinElement[] skins;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		string active_skin = PlayerPrefs.GetString ("skin_active", "NAN");

		for (int i = 0; i < skins.Length; i++) {

			// The continue skips the general check below, which would otherwise hide skin_1 when
			// no skin was chosen.
			if(active_skin == "NAN" || active_skin == "skin_1") {
				if(skins[i].code == "skin_1") {
					skins[i].worldElement.SetActive (true);
					continue;
				}
			}

			if(active_skin == skins[i].code) {
				skins[i].worldElement.SetActive (true);
			} else {
				skins[i].worldElement.SetActive (false);
			}
		}
	}
}

[System.Serializable]
public class skinElement{
	public GameObject worldElement;
	public string code = string.Empty;
}
