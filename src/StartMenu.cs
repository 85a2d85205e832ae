/*
 * Holds references to five start-menu buttons and declares a click handler for each. Every handler
 * and lifecycle method has an empty body, so a click has no effect.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour
{
    public UIButton timeLimitBtn;
    public UIButton chanceLimitBtn;
    public UIButton mixBtn;
    public UIButton getGiftBtn;
    public UIButton gameRuleBtn;


    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }

    public void OnTimeLimitBtnClick()
    {
    }


    public void OnChanceLimitBtnClick()
    {
    }

    public void OnMixBtnClick()
    {
    }

    public void OnGetGiftBtnClick()
    {
    }

    public void OnGuideBtnClick()
    {
    }
}
