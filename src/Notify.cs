/*
 * Shows queued text notifications from _pgs.notify one at a time with a sound. A popup starts only
 * when the queue has entries, none is showing and the game loop is not paused. Each message stays
 * up for 3 seconds, is then removed and saved, and is followed by a 1-second gap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Notify : MonoBehaviour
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
		_count = _pgs.notify.getCount();

		if (_count > 0 && !is_showing && !_pgs.pauseGameLoop)
		{
			is_showing = true;
			StartCoroutine(showNoty());
		}
	}

	private IEnumerator showNoty()
	{
		_audio.Play();
		notifyPanel.SetActive(true);
		_text.text = _pgs.notify.list[0];
		yield return new WaitForSeconds(3);
		_pgs.notify.list.RemoveAt(0);
		_pgs.notify.save(_pgs);
		notifyPanel.SetActive(false);
		// This gap keeps consecutive notifications from appearing back to back with no break.
		yield return new WaitForSeconds(1);
		
		is_showing = false;
	}

	public void create(string text)
	{
		_pgs.notify.create(text, _pgs);
	}
}
