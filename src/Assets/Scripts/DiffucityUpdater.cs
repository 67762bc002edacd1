/*
 * Each frame rewrites this object's UI Text with the pending project's points and startup cost,
 * both with thousands separators, between localized labels, ending with a dollar sign.
 */
using UnityEngine;

public class DiffucityUpdater : MonoBehaviour 
{
	public GameObject playerState;
	PlayerGameState _pgs;
	UnityEngine.UI.Text _text;

	void Start ()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_text = this.gameObject.GetComponent<UnityEngine.UI.Text>();

	}

	void Update ()
	{
		_text.text = LocalizationText.GetText("prcr_diff") + " "+ _pgs.projectTemp.points.ToString("N0")+ " " + LocalizationText.GetText("prcr_points") + ". "+ LocalizationText.GetText("prcr_price") + " "+ _pgs.projectTemp.startupNeedMoney.ToString("N0")+"$";
	}
}
