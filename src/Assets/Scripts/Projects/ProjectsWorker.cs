/*
 * Drives the project browser. Each frame, Update reads the viewed index from projects.current_view
 * and the size of the list. It then switches between the empty-state panel and the detail view,
 * and enables the previous and next buttons only where a neighbouring entry exists. showCurrent
 * fills the ProjectsData widgets from the entry at _current and builds localization keys from that
 * project's stored indices. next and prev move the index, write it back to the shared state and
 * redraw at once, so the view changes in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProjectsWorker : MonoBehaviour {
    public GameObject playerState;
    public GameObject projectsPanel;
    public GameObject currentProjectPanel;
    public GameObject noProjectsPanel;
    public GameObject prevSwitch;
    public GameObject nextSwitch;
    public ProjectsData projectsData;
    public GameObject[] projectIcons;
    private int _current;
    private int _count;
    private PlayerGameState _pgs;
	
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
    }
	
    // Update is called once per frame
    void Update () {
        _current = _pgs.projects.current_view;
        _count = _pgs.projects.list.Count;
        // With an empty list, showCurrent is skipped because it reads list[_current].
        if (_count < 1) {
            prevSwitch.SetActive(false); nextSwitch.SetActive(false); currentProjectPanel.SetActive(false); noProjectsPanel.SetActive(true);
        } else {
            prevSwitch.SetActive(true); nextSwitch.SetActive(true); currentProjectPanel.SetActive(true); noProjectsPanel.SetActive(false);
            showCurrent();
        }
        // Example: with 3 projects and _current 2, next is disabled (2 < 2 is false) and prev
        // stays enabled. These interactable states are what keep next and prev from stepping
        // outside the list.
        if (_current < _count - 1) {
            nextSwitch.GetComponent<Button>().interactable = true;
        } else {
            nextSwitch.GetComponent<Button>().interactable = false;
        }
        if (_current > 0) {
            prevSwitch.GetComponent<Button>().interactable = true;
        } else {
            prevSwitch.GetComponent<Button>().interactable = false;
        }
    }

    public void showCurrent() {
        // Stored indices start at 0, but the localization keys are numbered from 1. For example,
        // own_type 0 with own_tech 2 gives the keys "prcr_type1" and "prcr_tech1_3".
        var type = _pgs.projects.list[_current].own_type + 1;
        var tech = _pgs.projects.list[_current].own_tech + 1;
        var platform = _pgs.projects.list[_current].own_platform + 1;
        var priority = _pgs.projects.list[_current].own_priority + 1;
        string state = string.Empty;
        if (_pgs.projects.list[_current].own_day_end > 0) {
            state = "projects_sale";
        } else {
            state = "projects_notsale";
        }
        projectsData.projectName.GetComponent<Text>().text = _pgs.projects.list[_current].name;
        projectsData.projectType.GetComponent<Text>().text = LocalizationText.GetText("prcr_type" + type) + " (" + LocalizationText.GetText("prcr_tech" + type + "_" + tech) + ")" + LocalizationText.GetText("prcr_for") + " " + LocalizationText.GetText("prcr_platform" + platform) + LocalizationText.GetText("prcr_priorities") + " " + LocalizationText.GetText("prcr_priority" + priority);
        projectsData.projectState.GetComponent<Text>().text = LocalizationText.GetText("projects_state") + " " + LocalizationText.GetText(state);
        // Step1Button stores sprite as 23 + logo, so subtracting 23 gives back the logo index into
        // projectIcons.
        projectsData.projectLogo.GetComponent<Image>().overrideSprite = projectIcons[_pgs.projects.list[_current].sprite - 23].GetComponent<Image>().sprite;
        projectsData.projectRate.GetComponent<Text>().text = _pgs.projects.list[_current].own_rate.ToString();
        projectsData.projectSpended.GetComponent<Text>().text = _pgs.projects.list[_current].own_spended + "$";
        projectsData.projectsIncome.GetComponent<Text>().text = _pgs.projects.list[_current].own_per_day + "$";
        projectsData.projectsBugs.GetComponent<Text>().text = _pgs.projects.list[_current].own_bugs.ToString();
        // A positive own_day_end shows the days remaining; zero or less shows the "already ended"
        // text instead.
        if (_pgs.projects.list[_current].own_day_end > 0) {
            projectsData.projectsEnded.GetComponent<Text>().text = LocalizationText.GetText("projects_after") + _pgs.projects.list[_current].own_day_end + " " + LocalizationText.GetText("days");
        } else {
            projectsData.projectsEnded.GetComponent<Text>().text = LocalizationText.GetText("projects_after_already");
        }
    }
    public void next() {
        // The prefix increment updates _current before it is stored and redrawn, so the shared
        // view index and the local copy agree.
        _pgs.projects.current_view = ++_current;
        showCurrent();
    }
    public void prev() {
        _pgs.projects.current_view = --_current;
        showCurrent();
    }

}
/// <summary>
/// A serializable group of detail-view widgets that showCurrent writes into. projectLogo must carry
/// an Image, and every other field must carry a Text.
/// </summary>
[System.Serializable]
public class ProjectsData {
    public GameObject projectLogo;
    public GameObject projectName;
    public GameObject projectType;
    public GameObject projectState;
    public GameObject projectRate;
    public GameObject projectSpended;
    public GameObject projectsIncome;
    public GameObject projectsEnded;
    public GameObject projectsBugs;
}
