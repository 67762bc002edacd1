/*
 * Each frame shows one of the player's perk values as text, chosen by perkIndex from 0 to 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerkChanger: MonoBehaviour
{
	public int perkIndex;
	public GameObject playerState;

	private PlayerGameState _pgs;
	private Text _perkVal;

	void Start()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_perkVal = GetComponent<Text>();
	}

	void Update()
	{
		// Values are read again every frame, so perk changes show up without any call into this
		// component; an index outside 0 to 8 leaves the text unchanged.
		switch (perkIndex)
		{
			case 0: _perkVal.text = _pgs.perks.programming.ToString(); break;
			case 1: _perkVal.text = _pgs.perks.design.ToString(); break;
			case 2: _perkVal.text = _pgs.perks.videomotion.ToString(); break;
			case 3: _perkVal.text = _pgs.perks.marketing.ToString(); break;
			case 4: _perkVal.text = _pgs.perks.management.ToString(); break;
			case 5: _perkVal.text = _pgs.perks.luck.ToString(); break;
			case 6: _perkVal.text = _pgs.perks.gameDesign.ToString(); break;
			case 7: _perkVal.text = _pgs.perks.modeling.ToString(); break;
			case 8: _perkVal.text = _pgs.perks.speed.ToString(); break;
		}
	}
}
