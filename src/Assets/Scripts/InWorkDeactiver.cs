/*
 * Keeps this object's Button clickable only while no project is in work, re-checking each frame,
 * and offers a reset that returns the shared pending project to blank defaults.
 */
using UnityEngine;

public class InWorkDeactiver : MonoBehaviour 
{
	public GameObject playerState;
	PlayerGameState _pgs;
	UnityEngine.UI.Button _btn;

	void Start ()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
		_btn = this.gameObject.GetComponent<UnityEngine.UI.Button>();
		
	}

	void Update ()
	{
		if(!_pgs.projects.in_work)
		{
			_btn.interactable = true;
		}
		else
		{
			_btn.interactable = false;
		}
	}

	/// <summary>
	/// Restores the field initializers of projectTemporary: -1 marks no choice for type, platform,
	/// tech, priority and logo, so LogoUpdator then shows no logo.
	/// </summary>
	public void resetTemporaryProject()
	{
		_pgs.projectTemp.name = string.Empty;
		
		_pgs.projectTemp.type = -1;
		_pgs.projectTemp.points = 0;
		_pgs.projectTemp.platform = -1;
		_pgs.projectTemp.startupNeedMoney = 0;
		_pgs.projectTemp.platformPrice = 0;
		_pgs.projectTemp.platformDiffucity = 0;
		_pgs.projectTemp.tech = -1;
		_pgs.projectTemp.technologiesPrice = 0;
		_pgs.projectTemp.technologiesDiffucity = 0;
		_pgs.projectTemp.priority = -1;
		_pgs.projectTemp.logo = -1;
	}
}
