/*
 * On start, activates every direct child of the ui object; deeper descendants keep their own
 * active state.
 */
using UnityEngine;

public class Windows : MonoBehaviour {
    public GameObject ui;
    void Start() {
        int childCount = ui.transform.childCount;
        for (int i = 0; i < childCount; i++) {
            ui.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
