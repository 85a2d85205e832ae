using System;
using UnityEngine;

// Quit the Android App if the user attemps to exit twice in 2000000 ticks (200 ms)
public class ExitCtrl : MonoBehaviour {
	// Use this for initialization
    private long exitTime = 0;
    
	void Start () {
        
	}
        
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            try2Exit();
        }
    }
    
    
    /// <summary>
    /// A first press asks the native side via goOn2Exit; a second press within 2,000,000 ticks, 0.2
    /// s, fires evt_OnExit and quits.
    /// </summary>
    public void try2Exit() {
        long space = DateTime.Now.Ticks - exitTime;
        
        Debug.LogWarning(string.Format("Time.time = {0} exitTime = {1}", Time.time, exitTime));
        
        // exitTime starts at 0, so the very first press always takes this branch.
        if (space > 2000000) {
            Debug.LogWarning(space);
            
            try {
                exitTime = DateTime.Now.Ticks;
                
                AndriodFunc.call("goOn2Exit");
            } catch (Exception e) {
                Debug.LogWarning(e.Message);
            }
            
        } else {
            
            if (evt_OnExit != null) {
                evt_OnExit();
            }
			
            Debug.LogWarning("Application.Quit()");
			Application.Quit();
        }
    }
    
    public Evt_OnExit evt_OnExit;
    
    public delegate void Evt_OnExit();
}
