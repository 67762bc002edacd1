/*
 * Tracks the draft's priority. setPriority stores the chosen index, and each frame Update shows
 * only the activator at that index. A priority of -1, or one past the end of the array, leaves
 * every activator hidden.
 */
using UnityEngine;
public class PriorityUpdator : MonoBehaviour {
    public GameObject playerState;
    public GameObject[] activators;
    
    private UnityEngine.UI.Text _hint;
    private PlayerGameState _pgs;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
    }
    void Update () {
        if (activators.Length > 0) {
            for (int a = 0; a < activators.Length; a++) {
                if (a == _pgs.projectTemp.priority) {
                    activators[a].SetActive(true);
                } else {
                    activators[a].SetActive(false);
                }
            }
        }
    } 
    public void setPriority(int priority) {
        _pgs.projectTemp.priority = priority;
    }
}
