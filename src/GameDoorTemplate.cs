/*
 * Base startup component for a game's entry scene. Its Start initializes AndriodFunc with the
 * subclass's activity name before any native call, then sends the player ID. It creates the
 * Android payer and callback objects, adds ExitCtrl, and finally runs the subclass's service setup
 * and then its level setup.
 */
using UnityEngine;

public abstract class GameDoorTemplate : MonoBehaviour {
    
    public static Payer_Android payer = null;
    public Payer_OSCB payer_callBack;
    public ExitCtrl exitCtrl;
    
    
    // Use this for initialization
    public void Start () {
        
        AndriodFunc.init(getActivityFullName());
        
        AndriodFunc.call("info_setSN", getPlayerID());
        
        payer = new Payer_Android(getSimName());
        
        GameObject cbGo = new GameObject("_OSCallBack");
        payer_callBack = cbGo.AddComponent<Payer_OSCB>();
        
        exitCtrl = gameObject.AddComponent<ExitCtrl>();
        
        initSerivces();
        
        initShowLv();
    }
    
    protected abstract void initSerivces();
    protected abstract void initShowLv();
    
	protected abstract string getActivityFullName();
    protected abstract string getSimName();
    protected abstract string getPlayerID();
}
