/*
 * A shop item that can be bought once. Each frame, Update reads "item_" + itemCode from
 * PlayerPrefs and sets the button and hint in this order: already bought, not enough money, level
 * too low, otherwise buyable. buyElement checks the same conditions again, then applies the
 * coffee-time bonus and the perk boosts from addStats, saves the perks and unlocks achievements.
 * It then marks the item bought, charges its price, saves, plays the sound and fades in a
 * confirmation panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AppElement : MonoBehaviour {
    public bool is_app = false;
    public string itemCode = string.Empty;
    public int needLevel = 1;
    public int needMoney;
    public GameObject buyedPanel;
    public GameObject playerState;
    public GameObject elementHint;
    public GameObject alreadyBuyed;
    public AudioSource _audio;
    public float ctMultipiler = 0f;
    public courseStats addStats;
    private PlayerGameState _pgs;
    private Button _btn;
    private Text _hint;
    private CanvasRenderer _bpan_render;
    private Image _bpan_img;
    
    
    void Start () {
        _pgs = playerState.GetComponent<PlayerGameState>();
        _btn = GetComponent<Button>();
        _hint = elementHint.GetComponent<Text>();
        _bpan_render = buyedPanel.GetComponent<CanvasRenderer>();
        _bpan_img = buyedPanel.GetComponent<Image>();
    }
    
    void Update () {
        int saved = PlayerPrefs.GetInt("item_" + itemCode, 0);
        // A stored value of 1 means bought; the default of 0 means not bought.
        bool isbuyed = saved == 1;
        // Ownership is checked first, so an item already owned shows as bought even when money is
        // low.
        if (isbuyed) {
            _btn.interactable = false;
            alreadyBuyed.SetActive(true);
            _hint.text = LocalizationText.GetText("buyed");
        } else if (_pgs.baseStates.money < needMoney) {
            _btn.interactable = false;
            _hint.text = LocalizationText.GetText("no_money");
        }
        else if (_pgs.baseStates.level < needLevel) {
            _btn.interactable = false;
            _hint.text = LocalizationText.GetText("no_level");
        } else {
            _btn.interactable = true;
            _hint.text = LocalizationText.GetText("buy_element");
        }
    }

    public void buyElement() {
        int saved = PlayerPrefs.GetInt("item_" + itemCode, 0);
        bool isbuyed = saved == 1;
        // Because the conditions are checked again here, a purchase goes through only if they all
        // hold at the moment of the click.
        if (_pgs.baseStates.money >= needMoney && _pgs.baseStates.level >= needLevel && !isbuyed) {
                // Only positive values are applied; zero or negative fields in addStats leave the
                // perks unchanged.
                if (ctMultipiler > 0f) {
                    _pgs.coffeebTimeMultimpiler += ctMultipiler;
                    // The multiplier is added first and then updateCoffeTimeMultipiler is called,
                    // so the update sees the new total.
                    _pgs.updateCoffeTimeMultipiler();
                }
                if (addStats.programming > 0) {
                    _pgs.perks.programming += addStats.programming;
                }
                if (addStats.design > 0) {
                    _pgs.perks.design += addStats.design;
                }
                if (addStats.videomotion > 0) {
                    _pgs.perks.videomotion += addStats.videomotion;
                }
                if (addStats.marketing > 0) {
                    _pgs.perks.marketing += addStats.marketing;
                }
                if (addStats.management > 0) {
                    _pgs.perks.management += addStats.management;
                }
                if (addStats.gameDesign > 0) {
                    _pgs.perks.gameDesign += addStats.gameDesign;
                }
                if (addStats.modeling > 0) {
                    _pgs.perks.modeling += addStats.modeling;
                }
                if (addStats.luck > 0) {
                    _pgs.perks.luck += addStats.luck;
                }
                if (addStats.speed > 0) {
                    _pgs.perks.speed += addStats.speed;
                }
            _pgs.perks.save(_pgs);
            if (is_app) {
                _pgs.achivements.unlockAchivement(_pgs, "first_app", 500);
            } else {
                _pgs.achivements.unlockAchivement(_pgs, "first_interior", 500);
            }

            // The saved flag makes the next Update disable the button, and it blocks a second
            // buyElement call.
            PlayerPrefs.SetInt("item_" + itemCode, 1);
            _pgs.baseStates.money -= needMoney;
            _pgs.baseStates.save();
            _audio.Play();
            StartCoroutine(showPanel());
            _pgs.globalGameObject.GetComponent<GlobalGameState>().gplay.unlockAchivement("ACHIEVEMENT_ID_FIRST_PURCHASE");
        }
    }

    /// <summary>
    /// The panel is made visible at alpha 0, then fades to 0.5 over 1 second. After 1 second it
    /// starts a 1-second fade to 0, but it is deactivated 0.5 seconds in, partway through that
    /// fade.
    /// </summary>
    IEnumerator showPanel() {
        buyedPanel.SetActive(true);
        _bpan_render.SetAlpha(0f);
        _bpan_img.CrossFadeAlpha(0.5f, 1, false);
        yield return new WaitForSeconds(1);
        _bpan_img.CrossFadeAlpha(0.0f, 1, false);
        yield return new WaitForSeconds(0.5f);
        buyedPanel.SetActive(false);
    }
}
