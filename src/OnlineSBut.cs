/*
 * Makes the button clickable only while gplay reports authenticated, checked every frame;
 * togglePanel shows or hides the linked panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineSBut : MonoBehaviour
{
    public bool activePanel;
    public GameObject playerState;
    public GameObject panel;

    private PlayerGameState _pgs;
    private Button _btn;

    void Start()
    {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _btn = gameObject.GetComponent<Button>();
    }

    void Update()
    {
        if (_pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.authenticated)
        {
            _btn.interactable = true;
        }
        else
        {
            _btn.interactable = false;
        }
    }

    public void togglePanel()
    {
        // The open state is kept in activePanel rather than read from the panel, so its inspector
        // value must match the panel's starting visibility.
        bool _next = activePanel ? false : true;
        panel.SetActive(_next);
        activePanel = _next;
    }
}
