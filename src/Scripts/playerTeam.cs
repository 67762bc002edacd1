/*
 * Holds the team as an array of member entries, each with a count, and writes it as JSON to a .gdf
 * file. Buying or removing a member changes the count at the index type and saves the team. For
 * types 0 to 3 it then shifts one perk by a fixed step and saves the perks. load replaces
 * _pgs.team with a new instance.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class playerTeam
{
	
	public playerTeamMember[] list;
	public playerTeam(){}
	public int getCount(){
		// Counts entries (member types), not the sum of their counts.
		return list.Length;
	}
	public void save(PlayerGameState _pgs){
		string dataAsJson = JsonUtility.ToJson(_pgs.team);

		string filePath = Application.persistentDataPath+"/playerTeam"+ ".gdf";

		File.WriteAllText(filePath,dataAsJson);
	}

	public void load(PlayerGameState _pgs){
		string filePath = Application.persistentDataPath+"/playerTeam"+ ".gdf";
		if(File.Exists(filePath)){
			string dataAsJson = File.ReadAllText(filePath);
			_pgs.team = JsonUtility.FromJson<playerTeam>(dataAsJson);
		}
	}

	/// <summary>
	/// type is both the array index and the perk selector; types outside 0 to 3 change only the
	/// count.
	/// </summary>
	public void removeMember(PlayerGameState _pgs, int type){
		_pgs.team.list[type].count = _pgs.team.list[type].count-1;
		_pgs.team.save(_pgs);
		if(type==0){
			_pgs.perks.programming = _pgs.perks.programming-40;
			_pgs.perks.save(_pgs);
		}else if(type == 1){
			_pgs.perks.design = _pgs.perks.design-30;
			_pgs.perks.save(_pgs);
		}else if(type == 2){
			_pgs.perks.gameDesign = _pgs.perks.gameDesign-45;
			_pgs.perks.save(_pgs);
		}else if(type == 3){
			_pgs.perks.modeling = _pgs.perks.modeling-50;
			_pgs.perks.save(_pgs);
		}
	}

	public void buyTeamMember(PlayerGameState _pgs, int type){
		// Buying type 0 with programming at 2 gives 42; removeMember subtracts the same step, so
		// the two reverse each other.
		_pgs.team.list[type].count = _pgs.team.list[type].count+1;
		_pgs.team.save(_pgs);
		if(type==0){
			_pgs.perks.programming = _pgs.perks.programming+40;
			_pgs.perks.save(_pgs);
		}else if(type == 1){
			_pgs.perks.design = _pgs.perks.design+30;
			_pgs.perks.save(_pgs);
		}else if(type == 2){
			_pgs.perks.gameDesign = _pgs.perks.gameDesign+45;
			_pgs.perks.save(_pgs);
		}else if(type == 3){
			_pgs.perks.modeling = _pgs.perks.modeling+50;
			_pgs.perks.save(_pgs);
		}
	}

}

/// <summary>
/// One roster entry; its public fields are what JsonUtility writes to the team file.
/// </summary>
[Serializable]
public class playerTeamMember
{
	public int type;
	public int moneyPerDay;
	public int count;
	public playerTeamMember(){}
}
