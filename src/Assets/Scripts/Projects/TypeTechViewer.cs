/*
 * Each frame, shows only the panel whose index equals the draft's type and hides the rest. A type
 * of -1 hides them all.
 */
using UnityEngine;
public class TypeTechViewer : MonoBehaviour {
    public GameObject playerState;
    public GameObject[] panels;
    
    private PlayerGameState _pgs;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
    }
    void Update () {
        for (int a = 0; a < panels.Length; a++) {
            if (a == _pgs.projectTemp.type) {
                panels[a].SetActive(true);
            } else {
                panels[a].SetActive(false);
            }
        }
    }
}
