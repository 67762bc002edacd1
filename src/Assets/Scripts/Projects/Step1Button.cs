/*
 * Controls the steps of the project creation wizard. Each button is set up with a step number, and
 * Update enables it only when projectTemp holds what that step needs: a name and type, a platform,
 * a tech, a priority, a logo, or enough money for the startup cost. nextStep shows the requested
 * tab. At step 6 it turns the draft into a projectItem, charges the startup cost, makes the item
 * the project in work, saves, and unlocks the start-project achievements.
 */
using UnityEngine;
using UnityEngine.UI;

public class Step1Button : MonoBehaviour {
    public int step = 0;
    public GameObject playerState;
    public GameObject inputField;
    public GameObject[] stepTabs;

    private PlayerGameState _pgs;
    private InputField _input;
    private Button _btn;

    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _input = inputField.GetComponent<InputField>();
        _btn = gameObject.GetComponent<Button>();
    }
    void Update () {
        // In the draft, -1 marks a field that has not been chosen yet.
        if (step == 0) {
            if (_input.text.Length < 1 || _pgs.projectTemp.type == -1) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        } else if (step == 1) {
            if (_pgs.projectTemp.platform == -1) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        } else if (step == 2) {
            if (_pgs.projectTemp.tech == -1) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        } else if (step == 3) {
            if (_pgs.projectTemp.priority == -1) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        } else if (step == 4) {
            if (_pgs.projectTemp.logo == -1) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        } else if (step == 5) {
            // startupNeedMoney is the running total that the platform and tech selectors add to,
            // so this is the first check against the whole cost.
            if (_pgs.projectTemp.startupNeedMoney > _pgs.baseStates.money) {
                _btn.interactable = false;
            } else {
                _btn.interactable = true;
            }
        }
    }

    /// <summary>
    /// The step parameter hides the field of the same name, so navigation follows the argument and
    /// not this button's configured step.
    /// </summary>
    public void nextStep(int step) {
        if (step != 6) {
            for (int a = 0; a < stepTabs.Length; a++) {
                // The name is copied from the input when moving to tab 1, which is when leaving
                // the first step.
                if (step == 1) {
                    _pgs.projectTemp.name = _input.text;
                }
                if (a == step) {
                    stepTabs[a].SetActive(true);
                } else {
                    stepTabs[a].SetActive(false);
                }
            }
        } else {
            var prjTmp = _pgs.projectTemp;
            // The draft's difficulty points are scaled by 350. For example, a draft of 150 needs
            // 52,500 points to finish. addExp is 200 to 799.
            var prj = new projectItem {
                addExp = UnityEngine.Random.Range(200, 800),
                addMoney = 0,
                createdPoints = 0,
                deadline = 0,
                spendedTime = 0,
                is_course = false,
                is_project = true,
                is_contract = false,
                points = prjTmp.points * 350,
                own_platform = prjTmp.platform,
                own_type = prjTmp.type,
                own_tech = prjTmp.tech,
                own_priority = prjTmp.priority,
                own_spended = prjTmp.startupNeedMoney
            };
            // Only type 1 gets a speedPerkMultipiler of 6; every other type gets 0.
            if (prj.own_type == 0) {
                prj.speedPerkMultipiler = 0;
            } else if (prj.own_type == 1) {
                prj.speedPerkMultipiler = 6;
            } else if (prj.own_type == 2) {
                prj.speedPerkMultipiler = 0;
            } else if (prj.own_type == 3) {
                prj.speedPerkMultipiler = 0;
            } else {
                prj.speedPerkMultipiler = 0;
            }
            prj.name = prjTmp.name;
            // The offset of 23 is removed again by ProjectsWorker when it looks up the icon.
            prj.sprite = 23 + prjTmp.logo;
            prj.own_per_day = 0;
            prj.own_day_end = 0;
            // Money is taken only here. Earlier selections only add to startupNeedMoney.
            _pgs.baseStates.money -= prjTmp.startupNeedMoney;
            _pgs.moneyhistnoty.create(-1 * prjTmp.startupNeedMoney, _pgs);
            _pgs.projects.projectInWork = prj;
            // Once in_work is set, ProjectBarUpdater starts showing this project.
            _pgs.projects.in_work = true;
            _pgs.projects.saveCurrent(_pgs);
            _pgs.baseStates.save();
            _pgs.achivements.unlockAchivement(_pgs, "start_project", 4000);
            _pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_START_PROJECT");
        }
    }
}
