/*
 * Keeps a combo bar and its "count/max" label in step with the global combo count every frame.
 * Whenever a combo event fires, it also spawns a moving combo popup under the bar.
 */
using UnityEngine;

public class ComboBarUI : MonoBehaviour
{
    public UIProgressBar comboBar;
    public UILabel lb_Combo;
    public Transform comboUIPrefab;
    public Transform tweenFrom;
    public Transform tweenTo;
	// Use this for initialization
	void Start () {
		// Removed again in OnDestroy, so a destroyed bar is not called.
		EventManager.OnCombo += OnCombo;
	}

	void OnDestroy () {
		EventManager.OnCombo -= OnCombo;
	}
	
	// Update is called once per frame
	void Update () {
        // Fills the bar with the current count over the configured maximum, both read fresh every
        // frame.
        comboBar.value = Global_FT.boom_count / Service.getInstance().f_getGameData().boomCount_Max;
        lb_Combo.text = Global_FT.boom_count + "/" + Service.getInstance().f_getGameData().boomCount_Max;
	}

    private void OnCombo(int comboNum)
    {
        Transform comboUI = Instantiate(comboUIPrefab) as Transform;
        if (comboUI != null)
        {
            comboUI.parent = gameObject.transform;//把Prefab的父节点设置为当前节点
            // Setting parent this way keeps the world scale, so the local scale is reset to match
            // the bar's own scale.
            comboUI.localScale = new Vector3(1, 1, 1);
            comboUI.position = tweenFrom.position;
            ShowComboUI showCombo = comboUI.GetComponent<ShowComboUI>();
            if (showCombo)
            {
                showCombo.Init(tweenFrom, tweenTo, comboNum);
            }
        }
    }
}
