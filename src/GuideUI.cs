/*
 * Hides the guide panel on a button press and announces that the guide is no longer shown.
 */
using UnityEngine;

public class GuideUI : MonoBehaviour
{
    public GameObject guideUIObj;

	// Use this for initialization
	void Start () {}
	
    public void OnBtnClick()
    {
        guideUIObj.SetActive(false);
        EventManager.NotifyOnShowGuideUI(false);
    }
}
