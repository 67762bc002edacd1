/*
 * Each frame shows the player's mail count on a child Text and sets this object's CanvasRenderer
 * alpha to 1 when the count is above zero, 0.5 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailCounter : MonoBehaviour
{
	public GameObject playerState;
	
	private int _counter;
	
	private PlayerGameState _pgs;
	private Text _mailCounter;

	void Start() 
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_mailCounter = gameObject.GetComponentInChildren<Text>();
	}
	
	void Update() 
	{
		_counter = _pgs.mail.getCount();
		
		_mailCounter.text = _counter.ToString();
		if (_counter > 0)
		{
			gameObject.GetComponent<CanvasRenderer>().SetAlpha(1.0F);
		}
		else
		{
			gameObject.GetComponent<CanvasRenderer>().SetAlpha(0.5F);
		}
	}
}
