/*
 * Shows the project currently in work in a status bar: its name, a matching icon, a short
 * description and a progress slider. Everything is refreshed every frame, but only while
 * projects.in_work is set. Otherwise the widgets keep whatever they last showed.
 */
using UnityEngine;
using UnityEngine.UI;
// ReSharper disable once CheckNamespace
public class ProjectBarUpdater : MonoBehaviour {
    public GameObject playerState;
    public GameObject projectName;
    public GameObject projectDesc;
    public GameObject projectProgress;
    public GameObject[] projectIcons;
    private PlayerGameState _pgs;
    private Text _projectName;
    private Text _projectDesc;
    private Slider _projectProgress;
    // Use this for initialization
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _projectName = projectName.GetComponent<Text>();
        _projectDesc = projectDesc.GetComponent<Text>();
        _projectProgress = projectProgress.GetComponent<Slider>();
    }
	
    // Update is called once per frame
    void Update () {
        if (_pgs.projects.in_work) {
            _projectName.text = _pgs.projects.projectInWork.name;
            for (int a = 0; a < projectIcons.Length; a++) {
                // The project's sprite value is used directly as an index into projectIcons, so
                // only the icon at that index stays active.
                if (a == _pgs.projects.projectInWork.sprite) {
                    projectIcons[a].SetActive(true);
                } else {
                    projectIcons[a].SetActive(false);
                }
            }
            // Contracts are checked before courses. Remaining days are deadline minus spendedTime;
            // for example, 30 - 12 shows 18 followed by the localized word for days.
            if (_pgs.projects.projectInWork.is_contract) {
                _projectDesc.text = LocalizationText.GetText("contract_work") + " " + (_pgs.projects.projectInWork.deadline - _pgs.projects.projectInWork.spendedTime) + " " + LocalizationText.GetText("days");
            } else if (_pgs.projects.projectInWork.is_course) {
                _projectDesc.text = LocalizationText.GetText("course_desc");
            } else {
                _projectDesc.text = LocalizationText.GetText("ownproj_desc");
            }
            
            // maxValue is set before value so the slider clamps progress against the current
            // total. The bar fills as createdPoints approaches points.
            _projectProgress.maxValue = _pgs.projects.projectInWork.points;
            _projectProgress.value = _pgs.projects.projectInWork.createdPoints;
        }
    }
}
