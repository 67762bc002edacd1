[System.Serializable] 
public class projectItem {
	public int spendedTime = 0;
	public int createdPoints = 0;

	/// <summary>
	/// endProject tests is_contract first, then is_course; an item with neither flag set is scored
	/// as an own project.
	/// </summary>
	public bool is_project = false; //проект
	public bool is_contract = false; //контракт
	public bool is_course = false; //курсы

	public int sprite;
	public string name = string.Empty;
	public int 
	addExp,
	addMoney, 
	points, 
	deadline, 
	speedPerkMultipiler,

	programming, 
	design, 
	videomotion, 
	marketing, 
	management, 
	luck, 
	gameDesign, 
	modeling,
	speed;

	//own setup
	//audio video scenario graphics engine programmer

	public int own_type = -1;
	public int own_platform = -1;
	public int own_tech = -1;
	public int own_priority = -1;

	public bool is_bug_time;
	public int own_bugs;
	public int own_marketing; //привелось фанатов
	public int own_installs; //установки ?
	public int own_rate; //процент совершества
	public int own_spended; //затрачено
	public int own_per_day; //доход ?
	/// <summary>
	/// Counts down by one per updateMoney tick; on reaching 0 it fires one notification and is then
	/// parked at -1.
	/// </summary>
	public int own_day_end;
}
