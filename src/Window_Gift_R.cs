/*
 * A window that instantiates a preview under goR at 1.5 scale and removes it on close; opening
 * plays the shared scale-in tween, and init leaves the content unchanged.
 */
using UnityEngine;

public class Window_Gift_R : Window_Base {

    public GameObject goR;
    private GameObject clone;

    public Window_Gift_R() {

    }
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID)
    {
        init();
        WindowManager.addTweenScale(gameObject, 0.3f);
        return base.OnCreateWindow(theEunmWindowID);
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID)
    {
        deleteClone();
        return base.OnDisableWindow(theEunmWindowID);
    }
    void init() {
    }

    /// <summary>
    /// Destroys the previous preview if one exists; clone only tracks the last one built.
    /// </summary>
    void deleteClone() {
        if (clone != null) {
            Destroy(clone);
        }
    }

    void buildGameObject(GameObject go) {
        clone = Instantiate(go) as GameObject;
        clone.transform.parent = goR.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }
}
