/*
 * Lets the player pick a platform for the project draft held in PlayerGameState.projectTemp, and
 * keeps this option's button and highlight in step with that draft. Each frame, Update redraws the
 * price and difficulty labels. It disables the button when money is below this option's price, and
 * it shows only the activator whose index matches the chosen platform. setPlatform runs from the
 * button. It takes the previous platform's difficulty and price out of the draft totals, then adds
 * this option's values. Start must run first, because both methods use the components it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformUpdater : MonoBehaviour {
    public GameObject hint;
    public GameObject playerState;
    public int price = 0;
    public GameObject priceLabel;
    public int diffucity = 0;
    public GameObject diffucityLabel;
    public GameObject[] activators;
    
    private Text _hint;
    private PlayerGameState _pgs;
    private Button _btn;
    private Text _priceLabel;
    private Text _diffLabel;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _priceLabel = priceLabel.GetComponent<Text>();
        _diffLabel = diffucityLabel.GetComponent<Text>();
        _btn = gameObject.GetComponent<Button>();
        _hint = hint.GetComponentInChildren<Text>();
    }
    void Update () {
        _priceLabel.text = LocalizationText.GetText("prcr_price") + " " + price.ToString("N0") + "$";
        _diffLabel.text = LocalizationText.GetText("prcr_diff") + " " + diffucity.ToString("N0");
        // Only this option's own price is compared with money here; the draft's full startup cost
        // is checked later, on the wizard's final step.
        if (_pgs.baseStates.money < price) {
            _btn.interactable = false;
            _hint.text = LocalizationText.GetText("no_money");
        } else {
            _btn.interactable = true;
            _hint.text = LocalizationText.GetText("select_platform");
        }
        for (int a = 0; a < activators.Length; a++) {
            if (a == _pgs.projectTemp.platform) {
                activators[a].SetActive(true);
            } else {
                activators[a].SetActive(false);
            }
        }
    } 
    public void setPlatform(int platform) {
        _pgs.projectTemp.platform = platform;
        _pgs.projectTemp.points -= _pgs.projectTemp.platformDiffucity;
        _pgs.projectTemp.startupNeedMoney -= _pgs.projectTemp.platformPrice;
        _pgs.projectTemp.platformDiffucity = diffucity;
        _pgs.projectTemp.platformPrice = price;
        _pgs.projectTemp.points += _pgs.projectTemp.platformDiffucity;
        _pgs.projectTemp.startupNeedMoney += _pgs.projectTemp.platformPrice;
    }
}
