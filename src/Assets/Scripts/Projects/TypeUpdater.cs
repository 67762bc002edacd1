/*
 * Type picker. Update highlights the activator for projectTemp.type, and setType stores the type
 * and resets the draft's difficulty points to that type's base.
 */
using UnityEngine;
public class TypeUpdater : MonoBehaviour {
    public GameObject playerState;
    public GameObject[] activators;
    
    private PlayerGameState _pgs;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
    }
    void Update () {
        for (int a = 0; a < activators.Length; a++) {
            if (a == _pgs.projectTemp.type) {
                activators[a].SetActive(true);
            } else {
                activators[a].SetActive(false);
            }
        }
    }
    public void setType(int type) {
        _pgs.projectTemp.type = type;
        // Base points for types 0 to 4 are 50, 120, 50, 30 and 20.
        if (type == 0) {
            _pgs.projectTemp.points = 50;
        } else if (type == 1) {
            _pgs.projectTemp.points = 120;
        } else if (type == 2) {
            _pgs.projectTemp.points = 50;
        } else if (type == 3) {
            _pgs.projectTemp.points = 30;
        } else if (type == 4) {
            _pgs.projectTemp.points = 20;
        }
        // The base is reset instead of adjusted, so the platform and tech difficulties already
        // stored are added back. For example, type 1 with platform 10 and tech 20 gives 150.
        _pgs.projectTemp.points += _pgs.projectTemp.platformDiffucity + _pgs.projectTemp.technologiesDiffucity;
    }
}
