/*
 * Keeps a static registry of windows keyed by their ID and tracks which one is current, so opening
 * a window can optionally close the previous one. Windows add themselves through RegistWindow when
 * they wake, and later registrations under an existing ID are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowManager {

	public static Dictionary<ENUMWINDOWID, Window_Base> m_WindowList = new Dictionary<ENUMWINDOWID, Window_Base>();

	private static ENUMWINDOWID ms_CurtWindow = ENUMWINDOWID.W_None;

	public static ENUMWINDOWID msp_CurtWindow
	{
		get { return ms_CurtWindow; }
		set { ms_CurtWindow = value; }
	}

	static void init() {
	}

    /// <summary>
    /// w_Type must be set before EnableWindow, because Window_Gift reads it while OnCreateWindow
    /// builds its contents.
    /// </summary>
    public static Window_Base EnableWindow_G(bool disableOther, ENUM_W_G ewg) {
        Window_Gift.w_Type = ewg;
        return EnableWindow(ENUMWINDOWID.W_Gift, disableOther);
    }
	
	/// <summary>
	/// The indexer throws for an ID that was never registered. The current window changes only when
	/// OnCreateWindow reports a fresh activation, so reopening an already active window leaves the
	/// current one in place.
	/// </summary>
	public static Window_Base EnableWindow(ENUMWINDOWID theEnunmWindow, bool disableOther)
	{
		Window_Base window = m_WindowList[theEnunmWindow];
		
		if(window.OnCreateWindow(theEnunmWindow))
		{
			if (disableOther && msp_CurtWindow != theEnunmWindow)
				DisableWindow(msp_CurtWindow);
				
			msp_CurtWindow = theEnunmWindow;
		}
		
		return window;
	}
	
	public static void DisableWindow(ENUMWINDOWID theEnunmWindow) {
        if (theEnunmWindow == ENUMWINDOWID.W_None) {
            return;
        }

		Window_Base window = m_WindowList[theEnunmWindow];
		
		window.OnDisableWindow(theEnunmWindow);
	}
	
	public static void RegistWindow(Window_Base theWindow)
	{
		if (m_WindowList.ContainsKey(theWindow.m_WindowID)) return;
			m_WindowList.Add(theWindow.m_WindowID, theWindow); 
	}
	
	/// <summary>
	/// Adds a zero-to-one scale tween only when none exists. Windows destroy theirs on close, so
	/// each reopen adds a new one.
	/// </summary>
	public static void addTweenScale(GameObject go, float time){
		
		
		if(go.GetComponent<TweenScale>() == null){
			go.AddComponent<TweenScale>();
			TweenScale twS = go.GetComponent<TweenScale>();
			twS.from = Vector3.zero;
			twS.to = Vector3.one;
			twS.duration = time;
			
		}
	}
	
	
}
