/*
 * Each frame activates only the activator whose index equals the pending project's logo and hides
 * the rest; setLogo changes that index.
 */
using UnityEngine;

public class LogoUpdator : MonoBehaviour 
{
	public GameObject playerState;
	public GameObject[] activators;
	UnityEngine.UI.Text _hint;
	PlayerGameState _pgs;

	void Start ()
	{
		_pgs = playerState.GetComponent<PlayerGameState>();
	}

	void Update ()
	{
		if(activators.Length > 0 )
		{
			for(int i = 0;i < activators.Length; i ++)
			{
				// A logo of -1, or one at or past the array length, matches no index, so every
				// activator is hidden.
				if(i == _pgs.projectTemp.logo)
				{
					activators[i].SetActive(true);
				}
				else
				{
					activators[i].SetActive(false);
				}
			}
		}

	}

	public void setLogo(int logo)
	{
		_pgs.projectTemp.logo = logo;
	}


}
