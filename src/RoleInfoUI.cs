/*
 * Drives one role card in a selection list. It reads the role record matching roleId from Service,
 * shows selectedObj when that role is the current one, and shows lockedObj while the role is not
 * owned. A click either selects the role or opens the purchase window for it. Changes made
 * elsewhere reach the card through EventManager, so after Start the card updates itself from
 * events.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleInfoUI : MonoBehaviour {

    public string roleId;
    public GameObject lockedObj;
    public GameObject selectedObj;
    private Vo_Role voRole;

	void Start () {

        // Both handlers stay subscribed until OnDestroy; each card filters events by its own
        // roleId.
        EventManager.OnSelectRole += OnSelectRole;
        EventManager.OnUnlockRole += OnUnlockRole;
        refreshRoleInfo();
	}

    void OnDestroy() {
        EventManager.OnSelectRole -= OnSelectRole;
        EventManager.OnUnlockRole -= OnUnlockRole;
    }

    /// <summary>
    /// Scans the whole list without breaking, so if two records share roleId the last one wins. If
    /// none matches, voRole keeps whatever it held before, which is null on the first call.
    /// </summary>
    public void refreshRoleInfo() {
        List<Vo_Role> list = Service.getInstance().f_getList_VoRole();
        foreach (Vo_Role vo in list) {
            if (vo.id == roleId) {
                voRole = vo;
            }
        }

        if (Service.getInstance().p_getCurRId() == roleId) {
            selectedObj.SetActive(true);
        } else {
            selectedObj.SetActive(false);
        }

        if (Service.getInstance().p_ownRole(roleId)) {
            lockedObj.SetActive(false);
        } else {
            lockedObj.SetActive(true);
        }
    }

    /// <summary>
    /// An owned role becomes current through voRole.id, which relies on refreshRoleInfo having
    /// found a record; the notification then lets every subscribed card recompute its selected
    /// marker. A locked role opens the matching gift window without closing the current window. Ids
    /// other than R_1 to R_3 do nothing.
    /// </summary>
    void OnClick() {
        Debug.Log("TestOnClick");
        if (Service.getInstance().p_ownRole(roleId)) {
            Service.getInstance().p_setCurRId(voRole.id);
            EventManager.NotifyOnSelectRole();
        } else {
            switch(roleId) {
                case R.RoleId.R_1:
                    if (!Service.getInstance().p_ownRole(R.RoleId.R_1)) {
                        WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_1);
                    }
                    break;
                case R.RoleId.R_2:
                    if (!Service.getInstance().p_ownRole(R.RoleId.R_2)) {
                        WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_2);
                    }
                    break;
                case R.RoleId.R_3:
                    if (!Service.getInstance().p_ownRole(R.RoleId.R_3)) {
                        WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_3);
                    }
                    break;
                default:
                    break;
            }


        }

    }

    void OnSelectRole() {
        if (Service.getInstance().p_getCurRId() == roleId) {
            selectedObj.SetActive(true);
        } else {
            selectedObj.SetActive(false);
        }
    }

    /// <summary>
    /// Only hides the lock; lockedObj is shown again only by refreshRoleInfo.
    /// </summary>
    void OnUnlockRole(string rId) {
        if (rId == roleId) {
            lockedObj.SetActive(false);
        }
    }
}
