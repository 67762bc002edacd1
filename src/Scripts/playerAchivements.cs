/*
 * Keeps unlocked achievements as a list of codes and writes them as JSON to a .gdf file under
 * persistentDataPath. unlockAchivement pays the award once per code, notifies the player and
 * saves. loadList replaces _pgs.achivements with a new deserialized instance instead of filling
 * this one, so callers must read _pgs.achivements afterwards.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
[Serializable]
public class playerAchivements
{
	public List<achivementItem> list;

	public int getCount(){
		return list.Count;
	}

	public playerAchivements(){
	}

	public void unlockAchivement(PlayerGameState playerState,string code, int award){
		bool hasFind = false;
		// The scan continues after a match; any match is enough to skip the unlock.
		for(int i = 0;i < list.Count;i++){
			if(list[i].code == code){
				hasFind = true;
			}
		}
		if(!hasFind){
			achivementItem newItem = new achivementItem();
			newItem.code = code;
			newItem.unlocked = true;
			playerState.moneyhistnoty.create(award,playerState);
			playerState.notify.create(LocalizationText.GetText("achiv_unlocked"),playerState);
			// Money changes only in memory here; it reaches PlayerPrefs when mainStates.save next
			// runs.
			playerState.baseStates.money = playerState.baseStates.money+award;
			list.Add(newItem);
			saveList(playerState);
		}
	}

	public void loadList(PlayerGameState _pgs){
		string filePath = Application.persistentDataPath+"/"+"playerAchivements"+ ".gdf";
		if(File.Exists(filePath)){
			string dataAsJson = File.ReadAllText(filePath);
			_pgs.achivements = JsonUtility.FromJson<playerAchivements>(dataAsJson);
		}
	}

	public void saveList(PlayerGameState _pgs){
		// Serializes _pgs.achivements, not this instance.
		string dataAsJson = JsonUtility.ToJson(_pgs.achivements);

		string filePath = Application.persistentDataPath+"/playerAchivements"+ ".gdf";

		File.WriteAllText(filePath,dataAsJson);
	}
}

[Serializable]
public class achivementItem
{
	public bool unlocked;
	public string code = string.Empty;
	public achivementItem(){}
}
