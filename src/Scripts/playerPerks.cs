/*
 * Holds the player's skill values with starting defaults and stores each as an int in PlayerPrefs.
 * Some keys differ from the field names, such as perk_coding for programming and perk_video for
 * videomotion. Team purchases in playerTeam raise these values by fixed steps.
 */
using System;
using UnityEngine;

[Serializable]
public class playerPerks
{
	public int programming = 2;
	public int	design = 3;
	public int	videomotion = 1;
	public int	marketing = 1;
	public int	management = 2;
	public int	luck = 1;
	public int gameDesign = 3;
	public int modeling = 1;
	public int speed = 4;
	public playerPerks(){}

	public void load(PlayerGameState _pgs){
		
		// Each default matches the field initializer, so a first load leaves the starting values
		// unchanged.
		programming = PlayerPrefs.GetInt("perk_coding",2);
		design = PlayerPrefs.GetInt("perk_design",3);
		videomotion = PlayerPrefs.GetInt("perk_video",1);
		marketing = PlayerPrefs.GetInt("perk_marketing",1);
		management = PlayerPrefs.GetInt("perk_management",2);
		luck = PlayerPrefs.GetInt("perk_luck",1);
		gameDesign = PlayerPrefs.GetInt("perk_gamedesign",3);
		modeling = PlayerPrefs.GetInt("perk_modeling",1);
		speed = PlayerPrefs.GetInt("perk_speed",4);

	}

	public void save(PlayerGameState _pgs){
		PlayerPrefs.SetInt("perk_coding",programming);
		PlayerPrefs.SetInt("perk_design",design);
		PlayerPrefs.SetInt("perk_video",videomotion);
		PlayerPrefs.SetInt("perk_marketing",marketing);
		PlayerPrefs.SetInt("perk_management",management);
		PlayerPrefs.SetInt("perk_luck",luck);
		PlayerPrefs.SetInt("perk_gamedesign",gameDesign);
		PlayerPrefs.SetInt("perk_modeling",modeling);
		PlayerPrefs.SetInt("perk_speed",speed);
	}

}
