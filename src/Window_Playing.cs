/*
 * Window that passes creation and disabling straight to Window_Base and adds nothing else; Start
 * and Update are empty.
 */
using UnityEngine;

public class Window_Playing : Window_Base
{
    public override bool OnCreateWindow( ENUMWINDOWID theEunmWindowID )
    {
        return base.OnCreateWindow( theEunmWindowID );
    }

    public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID )
    {
        return base.OnDisableWindow( theEunmWindowID );
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
