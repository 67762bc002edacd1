/*
 * Recounts projects.list every frame and shows, in a child Text, how many entries have a positive
 * own_day_end. An empty list shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProjectSaleCounter : MonoBehaviour {
    public GameObject playerState;
    
    private PlayerGameState _pgs;
    private Text _text;

    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _text = gameObject.GetComponentInChildren<Text>();
    }
	
    // Update is called once per frame
    void Update () {
        int needShow = 0;
        for (int a = 0; a < _pgs.projects.list.Count; a++) {
            if (_pgs.projects.list[a].own_day_end > 0) {
                needShow++;
            }
        }
        _text.text = needShow.ToString();
    }
}
