/*
 * Sells a study course from a shop list. Each frame, Update reads the shared PlayerGameState to
 * enable or disable the button and choose a hint. buyCourse, wired to the button, charges the
 * price and makes the course the current work item. The course is stored as a projectItem flagged
 * is_course, carrying this component's inspector values for points, experience, icon and stat
 * bonuses. Start has to run first, because the other methods use the references it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class CourseElement : MonoBehaviour {
	public int courseIcon;
	public GameObject perksPanel;
	public GameObject playerState;

	public GameObject elementHint;
	public GameObject courseName;
	
	public int needMoney;
	public int needLevel = 1;
	public int coursePoints;
	public int addExp;
	/// <summary>
	/// Stat bonuses that are copied field by field into the projectItem on purchase.
	/// </summary>
	public courseStats courseStats;
	
	private PlayerGameState _pgs;
	private Button _btn;
	private Text _hint;
	
	// Use this for initialization
	void Start () {
		_pgs = playerState.GetComponent<PlayerGameState> ();
		_btn = GetComponent<Button> ();
		_hint = elementHint.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The checks run in priority order, so with too little money the hint says no_money even
		// if the level is also too low. The third check blocks buying while any project or course
		// is already in work.
		if (_pgs.baseStates.money < needMoney) 
		{
			_btn.interactable = false;
			_hint.text = LocalizationText.GetText("no_money");
		} else if (_pgs.baseStates.level < needLevel) {
			_btn.interactable = false;
			_hint.text = LocalizationText.GetText("no_level");
		} else if (_pgs.projects.in_work) {
			_btn.interactable = false;
			_hint.text = LocalizationText.GetText("char_notime");
		} else {
			_btn.interactable = true;
			_hint.text = LocalizationText.GetText("learn_course");
		}
	}
	
	public void buyCourse()
	{
		// This repeats the money and level checks from Update; the in_work condition is enforced
		// only by the button's interactable state.
		if (_pgs.baseStates.money >= needMoney && _pgs.baseStates.level >= needLevel) {
			perksPanel.SetActive (false);
			_pgs.toggleGameLoop (true);
			
			_pgs.baseStates.money -= needMoney;
			_pgs.moneyhistnoty.create (-1 * needMoney, _pgs);
			
			_pgs.notify.create (LocalizationText.GetText ("noty_course_start"), _pgs);
			
			// The balance is saved here, and the new course item is saved separately by
			// saveCurrent at the end.
			_pgs.baseStates.save ();
			
			projectItem _item = new projectItem ();
			_item.addExp = addExp;
			_item.addMoney = 0;
			_item.createdPoints = 0;
			_item.deadline = 0;
			_item.spendedTime = 0;
			_item.is_course = true;
			_item.is_contract = false;
			_item.is_project = false;
			_item.speedPerkMultipiler = 8;
			_item.points = coursePoints;
			// The name is taken from whatever text the course label shows at the moment of
			// purchase.
			_item.name = courseName.GetComponent<Text>().text;
			_item.sprite = courseIcon;
			_item.programming = courseStats.programming;
			_item.design = courseStats.design;
			_item.videomotion = courseStats.videomotion;
			_item.marketing = courseStats.marketing;
			_item.management = courseStats.management;
			_item.luck = courseStats.luck;
			_item.gameDesign = courseStats.gameDesign;
			_item.modeling = courseStats.modeling;
			_item.speed = courseStats.speed;
			
			_pgs.projects.projectInWork = _item;
			_pgs.projects.in_work = true;
			_pgs.projects.saveCurrent (_pgs);
		}
	}
}

[System.Serializable]
public class courseStats{
	public int programming;
	public int design;
	public int videomotion;
	public int marketing;
	public int management;
	public int luck;
	public int gameDesign;
	public int modeling;
	public int speed;
}
