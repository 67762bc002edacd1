/*
 * Keeps the player's project state: one project in progress and a list of finished own projects.
 * It also carries a project from start to completion. startProject makes a project active and
 * saves it. endProject settles that project by kind: it pays a contract, raises perks for a
 * course, or scores an own project from lookup tables. An own project gets a percentage rate,
 * fans, a daily income and a count of paying days, and updateMoney later pays that income and
 * counts the days down. Saving writes the PlayerGameState's projects object as JSON under
 * Application.persistentDataPath, and loading assigns a new object to that field instead of
 * filling this one.
 */
using System.Collections.Generic;


using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class playerProjects
{
	/// <summary>
	/// True while a project is active; endProject clears it before settling. loadCurrent sets it
	/// from the "player_in_work" PlayerPrefs key.
	/// </summary>
	public bool in_work;
	/// <summary>
	/// The active project, set by startProject. endProject reads its flags and values and writes
	/// its results into it.
	/// </summary>
	public projectItem projectInWork; 
	/// <summary>
	/// Finished own projects. endProject inserts at index 0, so the newest comes first, and
	/// updateMoney pays from each entry while its own_day_end stays positive.
	/// </summary>
	public List<projectItem> list;
	public int current_view;
	public int current_project = -1;

	public int getCount()
	{
		return this.list.Count;
	}

	/// <summary>
	/// The PlayerPrefs flag "project_clicker_hint1" means the clicker panel opens only on the first
	/// start on a device. After that the flag reads 1. The project is then made active and saved at
	/// once.
	/// </summary>
	public void startProject(projectItem project, PlayerGameState _pgs){
		int firstShow = PlayerPrefs.GetInt("project_clicker_hint1", 0);

		if (firstShow == 0) {			
			_pgs.clickerPanel.SetActive(true);
			PlayerPrefs.SetInt("project_clicker_hint1", 1);
		}
		projectInWork = project;
		in_work = true;
		// Saves the active project right away, so a reload restores it through loadCurrent.
		// saveCurrent serializes _pgs.projects, not this instance directly.
		this.saveCurrent(_pgs);
	}

	/// <summary>
	/// Settles the active project along one of three branches, checked in order: contract, course,
	/// then own project. A project with both is_contract and is_course set goes down the contract
	/// branch only. Every branch then grants addExp and writes both save files. Own projects also
	/// open the result panel, pass false to toggleGameLoop, and join the list.
	/// </summary>
	public void endProject(PlayerGameState playerState)
	{
		// Shows an ad before any result is applied, whatever the kind of project.
		playerState.showDefaultAds();
		this.in_work = false;
		if (this.projectInWork.is_contract) {
			// A contract pays its fixed addMoney, posts a money notification for that amount, and
			// unlocks the "first_contract" achievement.
			playerState.baseStates.money += this.projectInWork.addMoney;
			playerState.moneyhistnoty.create (this.projectInWork.addMoney, playerState);
			playerState.achivements.unlockAchivement (playerState, "first_contract", 350);
		} else if (this.projectInWork.is_course) {
			//1программирование 2дизайн 3видеомотнаж 4маркетинг 5управление 6удачливость 7геймдизайн 8трёхмерка 9скорость
			playerState.perks.programming = (this.projectInWork.programming > 0) ? 
				playerState.perks.programming + this.projectInWork.programming : playerState.perks.programming;
			
			// Each of the nine perk assignments here, the programming one above included, adds the
			// course's value only when it is above zero. A zero or negative course value leaves
			// that perk unchanged. For example, design 5 on a perk of 12 gives 17, while design -3
			// keeps 12.
			playerState.perks.design = (this.projectInWork.design > 0) ? 
				playerState.perks.design + this.projectInWork.design : playerState.perks.design;
			
			playerState.perks.videomotion = (this.projectInWork.videomotion > 0) ? 
				playerState.perks.videomotion + this.projectInWork.videomotion : playerState.perks.videomotion;
			
			playerState.perks.marketing = (this.projectInWork.marketing > 0) ? 
				playerState.perks.marketing + this.projectInWork.marketing : playerState.perks.marketing;
			
			playerState.perks.management = (this.projectInWork.management > 0) ? 
				playerState.perks.management + this.projectInWork.management : playerState.perks.management;
			
			playerState.perks.luck = (this.projectInWork.luck > 0) ? 
				playerState.perks.luck + this.projectInWork.luck : playerState.perks.luck;
			
			playerState.perks.gameDesign = (this.projectInWork.gameDesign > 0) ? 
				playerState.perks.gameDesign + this.projectInWork.gameDesign : playerState.perks.gameDesign;

			playerState.perks.modeling = (this.projectInWork.modeling > 0) ? 
				playerState.perks.modeling + this.projectInWork.modeling : playerState.perks.modeling;
			
			playerState.perks.speed = (this.projectInWork.speed > 0) ? 
				playerState.perks.speed + this.projectInWork.speed : playerState.perks.speed;
			
			// Saves the perks once, after all nine are updated. The two achievement unlocks
			// follow.
			playerState.perks.save(playerState);
			playerState.achivements.unlockAchivement(playerState, "knowlege", 400);
			playerState.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_KNOWLEGE");
		} else {

			// Own project: rate adds three table scores picked by own_type, then loses a random
			// amount when the type misses the world trend. The four own_ values are copied into
			// locals before the tables are read.
			int rate = 0;
			int own_type = this.projectInWork.own_type;
			int own_platform = this.projectInWork.own_platform;
			int own_tech = this.projectInWork.own_tech;
			int own_priority = this.projectInWork.own_priority;

			// Each type case adds three parts. First comes a score for the platform, then a score
			// for the priority, then a score for the tech paired with the platform. Any own_type
			// other than 0 to 3, including the initial -1, uses the default case. Example for type
			// 0, platform 1, priority 3, tech 3: 20 + 40 + 40 = 100.
			switch(own_type) {
			case 0: //audio
					// Platform part. Values 0 to 4 have their own scores, and any other platform,
					// including -1, takes the default.
					switch(own_platform) {
					case 0: rate+=10; break;
					case 1: rate+=20; break;
					case 2: rate+=15; break;
					case 3: rate+=5; break;
					case 4: rate+=3; break;
					default: rate+=2; break;
					}

					// Priority part. Priorities 0 to 7 are listed, and anything else takes the
					// default score.
					switch(own_priority) {
					case 0: rate+=25; break;
					case 1: rate+=20; break;
					case 2: rate+=10; break;
					case 3: rate+=40; break;
					case 4: rate+=28; break;
					case 5: rate+=25; break;
					case 6: rate+=29; break;
					case 7: rate+=30; break;
					default: rate+=30; break;
					}

					// Tech part, looked up by tech and then by platform. This outer switch has no
					// default, so a tech outside 0 to 11, such as the initial -1, adds nothing
					// here.
					switch(own_tech) {
					case 0: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=35; break;
						case 3: rate+=4; break;
						case 4: rate+=4; break;
						default: rate+=5; break;
						}
						break;
					case 1: 
						switch(own_platform) {
						case 0: rate+=37; break;
						case 1: rate+=24; break;
						case 2: rate+=30; break;
						case 3: rate+=2; break;
						case 4: rate+=2; break;
						default: rate+=1; break;
						}
						break;
					case 2: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=30; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 3: 
						switch(own_platform) {
						case 0: rate+=20; break;
						case 1: rate+=40; break;
						case 2: rate+=25; break;
						case 3: rate+=30; break;
						case 4: rate+=30; break;
						default: rate+=40; break;
						}
						break;
					case 4: 
						switch(own_platform) {
						case 0: rate+=5; break;
						case 1: rate+=40; break;
						case 2: rate+=10; break;
						case 3: rate+=5; break;
						case 4: rate+=5; break;
						default: rate+=25; break;
						}
						break;
					case 5: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=10; break;
						}
						break;
					case 6: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=40; break;
						case 2: rate+=10; break;
						case 3: rate+=30; break;
						case 4: rate+=25; break;
						default: rate+=30; break;
						}
						break;
					case 7: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=5; break;
						case 4: rate+=5; break;
						default: rate+=10; break;
						}
						break;
					case 8: 
						switch(own_platform) {
						case 0: rate+=35; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=20; break;
						case 4: rate+=20; break;
						default: rate+=30; break;
						}
						break;
					case 9: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=40; break;
						case 2: rate+=20; break;
						case 3: rate+=20; break;
						case 4: rate+=20; break;
						default: rate+=20; break;
						}
						break;
					case 10: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=35; break;
						case 2: rate+=40; break;
						case 3: rate+=8; break;
						case 4: rate+=5; break;
						default: rate+=3; break;
						}
						break;
					case 11: 
						switch(own_platform) {
						case 0: rate+=10; break;
						case 1: rate+=25; break;
						case 2: rate+=40; break;
						case 3: rate+=5; break;
						case 4: rate+=5; break;
						default: rate+=0; break;
						}
						break;
					}
					break;
				// Same three-part layout as the type 0 case, with its own scores.
				case 1: //video
					switch(own_platform) {
					case 0: rate+=20; break;
					case 1: rate+=20; break;
					case 2: rate+=10; break;
					case 3: rate+=20; break;
					case 4: rate+=20; break;
					default: rate+=20; break;
					}

					switch(own_priority) {
					case 0: rate+=25; break;
					case 1: rate+=30; break;
					case 2: rate+=40; break;
					case 3: rate+=15; break;
					case 4: rate+=20; break;
					case 5: rate+=10; break;
					case 6: rate+=38; break;
					case 7: rate+=35; break;
					default: rate+=25; break;
					}

					switch(own_tech) {
					case 0: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=10; break;
						case 4: rate+=10; break;
						default: rate+=30; break;
						}
						break;
					case 1: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=30; break;
						case 4: rate+=30; break;
						default: rate+=40; break;
						}
						break;
					case 2: 
						switch(own_platform) {
						case 0: rate+=35; break;
						case 1: rate+=40; break;
						case 2: rate+=35; break;
						case 3: rate+=30; break;
						case 4: rate+=25; break;
						default: rate+=40; break;
						}
						break;
					case 3: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=40; break;
						case 2: rate+=25; break;
						case 3: rate+=35; break;
						case 4: rate+=35; break;
						default: rate+=40; break;
						}
						break;
					case 4: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=35; break;
						case 2: rate+=20; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=20; break;
						}
						break;
					case 5: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=25; break;
						case 2: rate+=20; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=30; break;
						}
						break;
					case 6: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=40; break;
						case 2: rate+=30; break;
						case 3: rate+=35; break;
						case 4: rate+=35; break;
						default: rate+=30; break;
						}
						break;
					case 7: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=10; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=30; break;
						}
						break;
					case 8: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=20; break;
						case 2: rate+=25; break;
						case 3: rate+=20; break;
						case 4: rate+=20; break;
						default: rate+=10; break;
						}
						break;
					case 9: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=35; break;
						case 2: rate+=35; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=30; break;
						}
						break;
					case 10: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=30; break;
						}
						break;
					case 11: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=30; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=20; break;
						}
						break;
					}
					break;
				// Type 2 uses the same layout. Platforms 3 and 4 score 0 in the platform part and
				// in most tech rows.
				case 2:
					switch(own_platform) {
					case 0: rate+=15; break;
					case 1: rate+=20; break;
					case 2: rate+=20; break;
					case 3: rate+=0; break;
					case 4: rate+=0; break;
					default: rate+=0; break;
					}

					switch(own_priority) {
					case 0: rate+=32; break;
					case 1: rate+=24; break;
					case 2: rate+=15; break;
					case 3: rate+=38; break;
					case 4: rate+=25; break;
					case 5: rate+=18; break;
					case 6: rate+=40; break;
					case 7: rate+=24; break;
					default: rate+=12; break;
					}

					switch(own_tech) {
					case 0: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 1: 
						switch(own_platform) {
						case 0: rate+=20; break;
						case 1: rate+=40; break;
						case 2: rate+=30; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 2: 
						switch(own_platform) {
						case 0: rate+=10; break;
						case 1: rate+=40; break;
						case 2: rate+=30; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 3: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=20; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=2; break;
						}
						break;
					case 4: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=35; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=8; break;
						}
						break;
					case 5: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=25; break;
						case 4: rate+=25; break;
						default: rate+=30; break;
						}
						break;
					case 6: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=20; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 7: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=1; break;
						}
						break;
					case 8: 
						switch(own_platform) {
						case 0: rate+=10; break;
						case 1: rate+=40; break;
						case 2: rate+=20; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 9: 
						switch(own_platform) {
						case 0: rate+=10; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 10: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=10; break;
						case 4: rate+=10; break;
						default: rate+=30; break;
						}
						break;
					case 11: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=30; break;
						case 2: rate+=20; break;
						case 3: rate+=40; break;
						case 4: rate+=40; break;
						default: rate+=25; break;
						}
						break;
					}
					break;
				// Type 3 uses the same layout. Platform 2 scores 40 in every tech row, while
				// platforms 3 and 4 score 0 in each of them.
				case 3:
					switch(own_platform) {
					case 0: rate+=10; break;
					case 1: rate+=8; break;
					case 2: rate+=20; break;
					case 3: rate+=0; break;
					case 4: rate+=0; break;
					default: rate+=3; break;
					}

					switch(own_priority) {
					case 0: rate+=31; break;
					case 1: rate+=30; break;
					case 2: rate+=5; break;
					case 3: rate+=9; break;
					case 4: rate+=28; break;
					case 5: rate+=25; break;
					case 6: rate+=35; break;
					case 7: rate+=40; break;
					default: rate+=20; break;
					}

					switch(own_tech) {
					case 0: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=25; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 1: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=25; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 2: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=5; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 3: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=30; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 4: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 5: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=0; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 6: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=0; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 7: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=15; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 8: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=20; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 9: 
						switch(own_platform) {
						case 0: rate+=28; break;
						case 1: rate+=20; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 10: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=35; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 11: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=10; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					}
					break;
				// Any other type value lands here with its own set of scores.
				default:
					switch(own_platform) {
					case 0: rate+=10; break;
					case 1: rate+=20; break;
					case 2: rate+=20; break;
					case 3: rate+=3; break;
					case 4: rate+=2; break;
					default: rate+=2; break;
					}

					switch(own_priority) {
					case 0: rate+=25; break;
					case 1: rate+=37; break;
					case 2: rate+=2; break;
					case 3: rate+=34; break;
					case 4: rate+=31; break;
					case 5: rate+=28; break;
					case 6: rate+=40; break;
					case 7: rate+=39; break;
					default: rate+=21; break;
					}

					switch(own_tech) {
					case 0: 
						switch(own_platform) {
						case 0: rate+=25; break;
						case 1: rate+=40; break;
						case 2: rate+=30; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 1: 
						switch(own_platform) {
						case 0: rate+=35; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 2: 
						switch(own_platform) {
						case 0: rate+=35; break;
						case 1: rate+=40; break;
						case 2: rate+=25; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=10; break;
						}
						break;
					case 3: 
						switch(own_platform) {
						case 0: rate+=35; break;
						case 1: rate+=35; break;
						case 2: rate+=40; break;
						case 3: rate+=5; break;
						case 4: rate+=5; break;
						default: rate+=5; break;
						}
						break;
					case 4: 
						switch(own_platform) {
						case 0: rate+=0; break;
						case 1: rate+=40; break;
						case 2: rate+=25; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 5: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=25; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 6: 
						switch(own_platform) {
						case 0: rate+=38; break;
						case 1: rate+=35; break;
						case 2: rate+=40; break;
						case 3: rate+=8; break;
						case 4: rate+=5; break;
						default: rate+=15; break;
						}
						break;
					case 7: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 8: 
						switch(own_platform) {
						case 0: rate+=30; break;
						case 1: rate+=40; break;
						case 2: rate+=40; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=5; break;
						}
						break;
					case 9: 
						switch(own_platform) {
						case 0: rate+=38; break;
						case 1: rate+=40; break;
						case 2: rate+=35; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 10: 
						switch(own_platform) {
						case 0: rate+=40; break;
						case 1: rate+=40; break;
						case 2: rate+=38; break;
						case 3: rate+=0; break;
						case 4: rate+=0; break;
						default: rate+=0; break;
						}
						break;
					case 11: 
						switch(own_platform) {
						case 0: rate+=20; break;
						case 1: rate+=38; break;
						case 2: rate+=40; break;
						case 3: rate+=5; break;
						case 4: rate+=5; break;
						default: rate+=10; break;
						}
						break;
					}
					break;
			}

			//bugs
			if (playerState.perks.programming >= 0 && playerState.perks.programming < 20) {
				// The bug count comes from the programming perk band. UnityEngine.Random.Range
				// with int arguments excludes the upper bound, so this gives 80 to 99. Each higher
				// band gives fewer bugs, and 200 or more gives none.
				this.projectInWork.own_bugs = UnityEngine.Random.Range (80, 100);
			} else if (playerState.perks.programming >= 20 && playerState.perks.programming < 50) {
				this.projectInWork.own_bugs = UnityEngine.Random.Range (50, 80);
			} else if (playerState.perks.programming >= 50 && playerState.perks.programming < 90) {
				this.projectInWork.own_bugs = UnityEngine.Random.Range (40, 50);
			} else if (playerState.perks.programming >= 90 && playerState.perks.programming < 150) {
				this.projectInWork.own_bugs = UnityEngine.Random.Range (20, 40);
			} else if (playerState.perks.programming >= 150 && playerState.perks.programming < 200) {
				this.projectInWork.own_bugs = UnityEngine.Random.Range (0, 20);
			} else {
				this.projectInWork.own_bugs = 0;
			}

			// When the world trend differs from the project's type, 5 to 14 points come off the
			// rate. That can push a low rate below zero.
			if(playerState.world.trands != own_type){
				rate -= UnityEngine.Random.Range(5, 15);
			}

			// The stored rate is final before the derived values below are worked out from it.
			this.projectInWork.own_rate = rate;

			// The difficulty is points / 250, and the panel shows the same value rounded. For
			// example, 5000 points gives 20.
			float own_hard = projectInWork.points / 250f;
			int own_hard_rounded = Mathf.RoundToInt(own_hard);
			// The marketing bonus factor is difficulty / 100, rounded, with a floor of 1. A
			// difficulty of 20 gives 0.2, which rounds to 0 and is raised to 1.
			int marketingAdds = Mathf.RoundToInt(own_hard/100f); //повышение маркетинга
			marketingAdds = (marketingAdds < 1) ? 1 : marketingAdds;
			// With difficulty 20 and rate 87, Round(8.7) = 9 and the multiplier is 20 * 9 = 180. A
			// marketing perk of 10 then gives own_marketing = 1800.
			float rate_multipiler = own_hard_rounded * Mathf.Round(rate / 10f);
			float own_marketing = playerState.perks.marketing * rate_multipiler;

			//расчет маркетинга
			float own_marketing_calc = Mathf.Round((own_marketing * rate / 100));
			// Continuing the example, Round(1800 * 87 / 100) = 1566, and dividing by 100 and
			// rounding gives 16. That count is added to the fans and saved.
			own_marketing_calc = Mathf.Round(own_marketing_calc / 100);
			int own_marketing_calc_int = Mathf.RoundToInt(own_marketing_calc);
			playerState.fans.peoples = playerState.fans.peoples + own_marketing_calc_int;
			playerState.fans.save(playerState);

			//расчет прибыли.
			float own_marketing_improved = marketingAdds*playerState.perks.marketing;
			// The daily income takes marketing perk times bonus factor, here 1 * 10 = 10. It
			// multiplies that by Round(16 * 10 / 0.2) = 800, then adds 0 to 39 at random. The
			// result is 8000 to 8039.
			float own_income = own_marketing_improved * Mathf.Round(own_marketing_calc*own_marketing_improved/0.2f) + UnityEngine.Random.Range(0,40);
			// The large divisor makes small projects earn nothing per day. In the example, 8039 /
			// 800000 rounds to 0.
			int own_income_round = Mathf.RoundToInt(own_income / 800000);
			this.projectInWork.own_per_day = own_income_round;

			// The number of paying days is a random 1 to 4 times rate / 10, and rate / 10 is
			// integer division. A rate of 87 gives 8, so 8 to 32 days. A negative rate makes this
			// value negative.
			this.projectInWork.own_day_end = UnityEngine.Random.Range (1, 5) * Mathf.RoundToInt(rate/10);

			// Opens the result panel and fills it: rate as a percentage, fans gained, money spent
			// with thousands separators, and the rounded difficulty.
			playerState.completePrjPanel.SetActive(true);
			playerState.cprjCounter.GetComponent<UnityEngine.UI.Text>().text = rate.ToString()+'%';
			playerState.cprjFans.GetComponent<UnityEngine.UI.Text>().text = own_marketing_calc_int.ToString("N0");
			playerState.cprjSpendedMoney.GetComponent<UnityEngine.UI.Text>().text = this.projectInWork.own_spended.ToString("N0")+'$';
			playerState.cprjDiffucity.GetComponent<UnityEngine.UI.Text>().text = Mathf.RoundToInt(this.projectInWork.points/250f).ToString("N0");

			// A rate of 90 or more unlocks the "good_review" achievement and also reports
			// ACHIEVEMENT_ID_GOOD_REVIEW through the global game object's gplay.
			if(rate >= 90)
			{
				playerState.achivements.unlockAchivement(playerState, "good_review", 25000);
				playerState.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_GOOD_REVIEW");
			}

			playerState.toggleGameLoop(false);
			// The finished project goes to the front of the list so updateMoney pays it. The list
			// is saved right away, and saved again after the branches.
			this.list.Insert(0, this.projectInWork);
			this.saveList(playerState);
		}
		// Runs for all three kinds. Experience is granted after the branch results, then the
		// current state and the list are saved.
		playerState.baseStates.addExp(playerState, this.projectInWork.addExp);
		saveCurrent(playerState);
		saveList(playerState);
    }

	/// <summary>
	/// If the list file exists, it is read as JSON and assigned to _pgs.projects as a new object.
	/// When no file exists, nothing changes.
	/// </summary>
	public void loadList(PlayerGameState _pgs){
		String path = Application.persistentDataPath + "/playerProjects.gdf";
		if (File.Exists (path)) {
			string file = File.ReadAllText (path);
			_pgs.projects = JsonUtility.FromJson<playerProjects> (file);
		}
	}

	/// <summary>
	/// Serializes the whole _pgs.projects object, including in_work, projectInWork and list, into
	/// the list file. Any existing file is overwritten.
	/// </summary>
	public void saveList(PlayerGameState _pgs){	
		string json = JsonUtility.ToJson(_pgs.projects);
		File.WriteAllText (Application.persistentDataPath + "/playerProjects.gdf", json);
	}

	/// <summary>
	/// The in_work value read from PlayerPrefs goes to this instance. If the current-project file
	/// exists, _pgs.projects is then replaced by the deserialized object, which carries the in_work
	/// value stored in the JSON.
	/// </summary>
	public void loadCurrent (PlayerGameState _pgs){
		int inWork = PlayerPrefs.GetInt ("player_in_work", 0);
		this.in_work = inWork == 0 ? false : true;

		String path = Application.persistentDataPath + "/playerCurrentProject.gdf";
		if (File.Exists (path)) {
			string file = File.ReadAllText (path);
			_pgs.projects = JsonUtility.FromJson<playerProjects> (file);
		}
	}

	/// <summary>
	/// Writes the same whole-object JSON as saveList, but to a separate file that loadCurrent reads
	/// back.
	/// </summary>
	public void saveCurrent(PlayerGameState _pgs){	
		string json = JsonUtility.ToJson(_pgs.projects);
		File.WriteAllText (Application.persistentDataPath + "/playerCurrentProject.gdf", json);
	}

	/// <summary>
	/// Does nothing while the game loop is paused. Otherwise each call pays every project that
	/// still has days left and counts its days down by one.
	/// </summary>
	public void updateMoney(PlayerGameState _pgs){
		if(_pgs.pauseGameLoop==false){
			for(int i=0; i < this.list.Count; i++) { 
				if( this.list[i].own_day_end > 0) {
					// Pays own_per_day plus random jitter. The jitter is a factor from -1 to 1
					// times a value from 0 to 10% of own_per_day, rounded. For a daily income of
					// 50 the cap is 5, so the payment is 45 to 55.
					int income = this.list[i].own_per_day + Mathf.RoundToInt(UnityEngine.Random.Range(-1.0f, 1.0f)*UnityEngine.Random.Range(0f, Mathf.RoundToInt(this.list[i].own_per_day*0.1f)));
					_pgs.baseStates.money+= income;
					_pgs.moneyhistnoty.create(income, _pgs);
					this.list[i].own_day_end-=1;
					Debug.Log(this.list[i].own_day_end);
				} else if(this.list[i].own_day_end == 0) {
					this.list[i].own_day_end = -1;
					_pgs.notify.create( LocalizationText.GetText("notify_project_null") , _pgs);
					this.saveList(_pgs);
				}
			}
			// Saves the list after every unpaused call, so the day counts persist even when
			// nothing changed.
			this.saveList(_pgs);
		}
	}
}
