/*
 * Drives a full-screen Image. fadeOut starts opaque, waits wait_time, fades to clear over fade_out
 * seconds and then deactivates the object. fadeIn fades to opaque over fade_in seconds and also
 * deactivates the object afterwards. With on_start set, the fade out runs from Start; otherwise
 * the object is hidden at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fader : MonoBehaviour {
	private GameObject fader;
	private CanvasRenderer fader_render;
	private Image fader_image;

	public bool on_start = true;
	public float fade_in = 1.0f;
	public float fade_out = 1.0f;
	public float wait_time;

	// Use this for initialization
	void Start () {	
		fader = gameObject;
		fader_render = fader.GetComponent<CanvasRenderer> ();
		fader_image = fader.GetComponent<Image> ();

		if (on_start) {
			startFadeOut ();
		} else {
			fader.SetActive (false);
		}
	}

	public void startFadeIn() {
		StartCoroutine(fadeIn());
	}

	public void startFadeOut() {
		StartCoroutine(fadeOut());
	}

	IEnumerator fadeIn() {
		fader_image.CrossFadeAlpha (1, fade_in, false);
		yield return new WaitForSeconds(fade_in);
		fader.SetActive (false);
	}

	IEnumerator fadeOut() {
		fader_render.SetAlpha (1.0f);
		yield return new WaitForSeconds(wait_time);
		fader_image.CrossFadeAlpha (0.0f, fade_out, false);
		yield return new WaitForSeconds(fade_out);
		fader.SetActive (false);
	}
}
