/*
 * Displays the running score and pulses it larger and back whenever a new total arrives. It also
 * spawns a points popup for each score increase. That popup later publishes the total, which comes
 * back here as a score update, so the number changes when the popup lands.
 */
using UnityEngine;
using System.Collections;

public class ShowScoreUI : MonoBehaviour
{
    public UILabel lb_Score;
    public Transform tweenForm;
    public Transform tweenTo;
    public Transform addScorePrefab;

	// Use this for initialization
	void Start () {
        EventManager.OnUpdateScore += OnUpdateScore;
        EventManager.OnUpdateAddScore += OnUpdateAddScore;
	}

    void OnDestroy () {
        EventManager.OnUpdateScore -= OnUpdateScore;
        EventManager.OnUpdateAddScore -= OnUpdateAddScore;
    }

    void OnEnable()
    {
        // Disabling stops a running pulse partway, so the scale is reset here to avoid staying
        // enlarged.
        transform.localScale = new Vector3(1, 1, 1);
    }
	
    void OnUpdateScore(int score)
    {
        lb_Score.text = score.ToString();
        // Coroutines cannot start on an inactive object, so the text still updates while the pulse
        // is skipped.
        if (gameObject.activeInHierarchy)
        {
            // A new pulse replaces a running one and restarts from normal size.
            StopAllCoroutines();
            StartCoroutine(ScaleCoroutine());
        }
    }
    IEnumerator ScaleCoroutine()
    {
        float startTime = Time.time;
        Vector3 fromScale = new Vector3(1.0f, 1.0f, 1);
        Vector3 toSclae = new Vector3(1.2f, 1.2f, 1);

        while ((Time.time - startTime) < 0.5f)
        {
            // Each leg lasts half a second. At 0.25 s the rate is 0.5 and the scale is 1.1.
            float rate = (Time.time - startTime) / 0.5f;
            transform.localScale = Vector3.Lerp(fromScale, toSclae, rate);
            yield return null;
        }
        // Snaps to the exact end scale, since the loop stops before rate reaches 1.
        transform.localScale = toSclae;

        startTime = Time.time;
        while ((Time.time - startTime) < 0.5f)
        {
            float rate = (Time.time - startTime) / 0.5f;
            transform.localScale = Vector3.Lerp(toSclae, fromScale, rate);
            yield return null;
        }
        transform.localScale = fromScale;
    }

    private void OnUpdateAddScore(int addScore)
    {
        Transform addScoreUI = Instantiate(addScorePrefab) as Transform;
        if (addScoreUI != null)
        {
            // The popup keeps its prefab scale's world size, because the local scale is not reset
            // here.
            addScoreUI.parent = gameObject.transform;//把Prefab的父节点设置为当前节点
            addScoreUI.position = tweenForm.position;
            ComboScore comboScore = addScoreUI.GetComponent<ComboScore>();
            if (comboScore)
            {
                comboScore.Init(tweenForm, tweenTo, addScore);
            }
        }
    }
}
