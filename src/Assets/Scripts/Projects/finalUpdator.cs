/*
 * Fills the summary on the last wizard step from projectTemp: name, description, startup price and
 * total difficulty points. It updates only once a priority is chosen (not -1). The description
 * builds its keys like ProjectsWorker.showCurrent, shifting each index up by 1. The points shown
 * are not yet scaled; Step1Button multiplies them by 350 when it creates the project.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalUpdator : MonoBehaviour {
    public GameObject playerState;
    public GameObject prjName;
    public GameObject prjDesc;
    public GameObject prjPrice;
    public GameObject prjDiff;
    
    private PlayerGameState _pgs;
    private Text _prjName;
    private Text _prjDesc;
    private Text _prjPrice;
    private Text _prjDiff;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _prjName = prjName.GetComponent<Text>();
        _prjDesc = prjDesc.GetComponent<Text>();
        _prjPrice = prjPrice.GetComponent<Text>();
        _prjDiff = prjDiff.GetComponent<Text>();
    }
    void Update () {
        if (_pgs.projectTemp.priority != -1) {
            var type = _pgs.projectTemp.type + 1;
            var tech = _pgs.projectTemp.tech + 1;
            var platform = _pgs.projectTemp.platform + 1;
            var priority = _pgs.projectTemp.priority + 1;
            _prjName.text = _pgs.projectTemp.name;
            _prjDesc.text = LocalizationText.GetText("prcr_type" + type) + " (" + LocalizationText.GetText("prcr_tech" + type + "_" + tech) + ")" + LocalizationText.GetText("prcr_for") + " " + LocalizationText.GetText("prcr_platform" + platform) + LocalizationText.GetText("prcr_priorities") + " " + LocalizationText.GetText("prcr_priority" + priority);
            _prjPrice.text = _pgs.projectTemp.startupNeedMoney.ToString("N0") + "$";
            _prjDiff.text = _pgs.projectTemp.points.ToString("N0") + " " + LocalizationText.GetText("prcr_points");
        }
    }

}
