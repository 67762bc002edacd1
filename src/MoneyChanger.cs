/*
 * Each frame prints the player's money with thousands separators and a dollar sign, red below zero
 * and green otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyChanger : MonoBehaviour
{
	public GameObject playerState;

	private PlayerGameState _pgs;
	private Text _moneyVal;
	
	void Start () 
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_moneyVal = GetComponent<Text>();
	}
	
	void Update () 
	{
		// The MAX label appears only on an exact match with 2,000,000,000.
		if (_pgs.baseStates.money == 2000000000)
		{
			_moneyVal.text = _pgs.baseStates.money.ToString("N0") + "$ (MAX)";
		}
		else
		{
			_moneyVal.text = _pgs.baseStates.money.ToString("N0") + "$";
		}
		
		if (_pgs.baseStates.money < 0)
		{
			_moneyVal.color = new Color(0.898f, 0.220f, 0.220f); //#E53838
		}
		else
		{
			_moneyVal.color = new Color(0.169f, 0.588f, 0.361f); //#2B965C
		}
	}
}
