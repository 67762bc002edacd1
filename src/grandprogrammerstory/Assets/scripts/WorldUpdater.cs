/*
 * Each frame, shows every world object whose "item_" plus code key in PlayerPrefs equals 1 and
 * hides the rest, so purchases appear in the world without any direct call.
 */
using UnityEngine;

public class WorldUpdater : MonoBehaviour {

	public worldObject[] objects;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		for (int i = 0; i < objects.Length; i++) {
			int saved = PlayerPrefs.GetInt("item_" + objects[i].code, 0);
			bool is_buyed = (saved == 1) ? true : false;

			if(!is_buyed) {
				objects[i].obj.SetActive(false);
			} else {
				objects[i].obj.SetActive(true);
			}
		}

	}

}

[System.Serializable]
public class worldObject {
	public GameObject obj;
	public string code;
}
