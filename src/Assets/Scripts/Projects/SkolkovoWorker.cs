/*
 * Runs a repeatable money grant with a cooldown. showPanel chooses what to show: a locked notice
 * below level 15, a countdown while the current day is before nextTry, or the start panel.
 * tryGetMoney rolls a one-in-four win that pays a random amount scaled by the management perk. On
 * either outcome it stores a new cooldown day in PlayerPrefs under "skolkovotime", and Start reads
 * that key back into nextTry. SkolkovoTry has empty Start and Update methods.
 */
using UnityEngine;
using UnityEngine.UI;
// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming
public class SkolkovoTry : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
    }
	
    // Update is called once per frame
    void Update () {
		
    }
}
public class SkolkovoWorker : MonoBehaviour {
    public int nextTry = 0;
    public GameObject playerState;
    public GameObject skStart;
    public GameObject skDisabled;
    public GameObject skDisabledText;
    public GameObject winPanel;
    public GameObject winText;
    public GameObject losePanel;
    
    private PlayerGameState _pgs;
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        nextTry = PlayerPrefs.GetInt("skolkovotime", 0);
    }
	
    // Update is called once per frame
    void Update () {
        
    }

    public void showPanel() {
        //Покажем панельку "Да" или "Нет", в зависимости от расчетного дня времени
        if (_pgs.baseStates.level < 15) {
            skStart.SetActive(false); winPanel.SetActive(false); losePanel.SetActive(false); skDisabled.SetActive(true);
            skDisabledText.GetComponent<Text>().text = LocalizationText.GetText("skolkovo_disabled_level");
        } else if (_pgs.currentDay < nextTry) {
            // Example: nextTry 40 and currentDay 35 give 5 days in the message.
            var days = nextTry - _pgs.currentDay;
            skStart.SetActive(false); winPanel.SetActive(false); losePanel.SetActive(false); skDisabled.SetActive(true);
            skDisabledText.GetComponent<Text>().text = LocalizationText.GetText("skolkovo_disabled") + days + " " + LocalizationText.GetText("days");
        } else {
            skStart.SetActive(true); winPanel.SetActive(false); losePanel.SetActive(false); skDisabled.SetActive(false);
        }
    }

    public void tryGetMoney() {
        var management = _pgs.perks.management;
        // Integer Random.Range excludes its upper bound. So rand is 0 to 3 (only 0 wins), the
        // cooldown adds 4 to 9 days, and the base amount is 100 to 499.
        var rand = Random.Range(0, 4);
        var newTime = _pgs.currentDay + Random.Range(4, 10);
        var randomMoney = Random.Range(100, 500);
        if (rand == 0) {
            // Example: a base of 250 with management 3 pays 750.
            var moneyWon = randomMoney * management;
            _pgs.baseStates.money += moneyWon;
            _pgs.moneyhistnoty.create(moneyWon, _pgs);
            
            _pgs.baseStates.save();

            losePanel.SetActive(false);
            winPanel.SetActive(true);
            
            winText.GetComponent<Text>().text = LocalizationText.GetText("skolkovo_win_pref") + moneyWon.ToString("N0") + "$";
            
            skStart.SetActive(false); skDisabled.SetActive(false);
            
            // The new cooldown is written in both branches, so a loss also has to wait before the
            // next try.
            PlayerPrefs.SetInt("skolkovotime", newTime);
            nextTry = newTime;
        } else {
            losePanel.SetActive(true);
            winPanel.SetActive(false);
            skStart.SetActive(false); skDisabled.SetActive(false);
            PlayerPrefs.SetInt("skolkovotime", newTime);
            nextTry = newTime;
        }
        _pgs.showDefaultAds();
    }
}
