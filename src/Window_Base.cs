/*
 * Base class for UI windows. Each instance registers itself with WindowManager in Awake and starts
 * hidden, except the menu window, which opens itself. Windows are toggled in two ways: by
 * activating or deactivating the whole object, or, through Show and Hide, by keeping it active
 * while zeroing panel alpha and disabling colliders so it neither draws nor takes input.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Window_Base : MonoBehaviour {

	public ENUMWINDOWID m_WindowID;
	protected GameObject m_WindowObj;
	
	public List<UIPanel> m_ChildrenWindows = new List<UIPanel> ();

	//-----------------------------------     公有方法     ---------------------------------------//
	//窗体打开
	public virtual bool OnCreateWindow(ENUMWINDOWID theEunmWindowID)
	{
		// Returns true only when this call activated the window; an already active window reports
		// false, so WindowManager keeps its current window. An ID that differs from m_WindowID
		// instead restores visibility through Show.
		if (m_WindowID == theEunmWindowID)
		{
			if (gameObject.activeSelf) return false;
			ActiveWindow();
			return true;
		}
		else
		{
			Show();
			return false;
		}
	} 
	//窗体关闭
	public virtual bool OnDisableWindow(ENUMWINDOWID theEunmWindowID)
	{
        // The tween is removed before the ID check, so the next open adds a fresh one that replays
        // the scale-in.
        Destroy(gameObject.GetComponent<TweenScale>());
        if (m_WindowID == theEunmWindowID)
		{
			if (!gameObject.activeSelf) return false;
			InactiveWindow();
			return true;
		}
		else
		{
			return false;
		}
	} 

	//窗体显示
	public virtual void ActiveWindow()
	{
		m_WindowObj.SetActive(true);
	}
	//窗体隐藏
	public virtual void InactiveWindow()
	{
		disableChildrenWins(false);
		m_WindowObj.SetActive(false);	
	}
	
	
	public virtual void Hide() {
		Show (false);
	}
	
	public virtual void Show() {
		Show (true);
	}
	
	private void Show(bool show) {
		disableChildrenWins(show);
		
		UIPanel[] panels = m_WindowObj.GetComponentsInChildren<UIPanel>();
		foreach (UIPanel up in panels) {
			up.alpha = show?1:0;
		}

		
		Collider[] colliders = m_WindowObj.GetComponentsInChildren<Collider>();
		foreach (Collider c in colliders) {
			c.enabled = show;
		}
	}

	private  void disableChildrenWins(bool show)
	{
		foreach (UIPanel up in m_ChildrenWindows) {
			up.gameObject.SetActive(show);
		}
	}
	
	//-----------------------------------     私有方法     ---------------------------------------//
	void Init() {
		m_WindowObj = gameObject;
		WindowManager.RegistWindow(this);
		
		if (m_WindowID == ENUMWINDOWID.W_Menu){
			OnCreateWindow(m_WindowID);
		}
		else{
			gameObject.SetActive(false);
		}
	}
	
	
	void Awake() {
		Init();
	}

}
