/*
 * Shows a copy of the logo prefab chosen in the draft as a child of this object. It builds a new
 * copy only when the chosen index changes. Start sets this object's own canvas graphic to alpha 0,
 * so only the spawned logo is seen.
 */
using UnityEngine;
// ReSharper disable once CheckNamespace
public class ProjectLogo : MonoBehaviour {
    public GameObject playerState;
    public GameObject[] startupLogos;
    private int _currLogo = -1;
    private int _oldlogo = -1;
    private PlayerGameState _pgs;
    private Transform _transform;
    private GameObject _go;
    // Use this for initialization
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        GetComponent<CanvasRenderer>().SetAlpha(0);
        _transform = transform;
    }
	
    // Update is called once per frame
    void Update () {
        _currLogo = _pgs.projectTemp.logo;
        // A logo of -1 means none has been chosen yet. _oldlogo remembers the index last shown, so
        // a prefab is instantiated once per change and not every frame.
        if (_currLogo != -1 && _currLogo != _oldlogo) {
            // _oldlogo is still -1 until the first logo has been spawned, so there is nothing to
            // destroy on the first pass.
            if (_oldlogo != -1) {
                DestroyImmediate(_go);
            }
            _go = Instantiate(startupLogos[_currLogo], _transform);
            _go.SetActive(true);
            _go.transform.position = _transform.position;
            _oldlogo = _currLogo;
        }
    }
}
