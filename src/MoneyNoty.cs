/*
 * Shows queued money changes from _pgs.moneyhistnoty one at a time as a popup with a sound. Update
 * starts a popup only when the queue has entries, none is showing and the game loop is not paused.
 * The coroutine shows the first entry, then removes and saves it after 3 seconds. It waits 1 more
 * second before the next may start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MoneyNoty : MonoBehaviour
{
	public GameObject playerState;
	public GameObject notifyPanel;
	
	private bool is_showing;
	private int _count;

	private PlayerGameState _pgs;
	private Text _text;
	private AudioSource _audio;

	void Start()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_text = notifyPanel.GetComponentInChildren<Text>();
		_audio = gameObject.GetComponent<AudioSource>();
	}

	void Update()
	{
		_count = _pgs.moneyhistnoty.getCount();

		if (_count > 0 && !is_showing && !_pgs.pauseGameLoop)
		{
			// Set before the coroutine starts, so later frames cannot start a second popup while
			// one runs.
			is_showing = true;
			StartCoroutine(showNoty());
		}
	}

	private IEnumerator showNoty()
	{
		_audio.Play();
		notifyPanel.SetActive(true);
		
		// Zero gets no plus sign and shows in green, because only negative amounts turn red.
		string _prefix = (_pgs.moneyhistnoty.list[0] > 0) ? "+" : string.Empty;
		string _val = _pgs.moneyhistnoty.list[0].ToString("N0");
		
		_text.text = _prefix + _val + "$";
		
		if (_pgs.moneyhistnoty.list[0] < 0)
		{
			_text.color = new Color(0.898f, 0.220f, 0.220f); //#E53838
		}
		else
		{
			_text.color = new Color(0.169f, 0.588f, 0.361f); //#2B965C
		}
		
		yield return new WaitForSeconds(3);
		
		_pgs.moneyhistnoty.list.RemoveAt(0);
		_pgs.moneyhistnoty.save(_pgs);
		notifyPanel.SetActive(false);
		yield return new WaitForSeconds(1);
		
		is_showing = false;
	}

	public void create(int val)
	{
		_pgs.moneyhistnoty.create(val, _pgs);
	}
}
