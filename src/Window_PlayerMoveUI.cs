/*
 * Window with no behaviour of its own: creating or disabling it returns false when the base call
 * fails and true otherwise, the same result as the base call.
 */
using UnityEngine;

public class Window_PlayerMoveUI : Window_Base
{
    public override bool OnCreateWindow( ENUMWINDOWID theEunmWindowID )
    {
        if( false == base.OnCreateWindow( theEunmWindowID ) )
        {
            return false;
        }

        return true;
    }

    public override bool OnDisableWindow( ENUMWINDOWID theEunmWindowID )
    {
        if( false == base.OnDisableWindow( theEunmWindowID ) )
        {
            return false;
        }

        return true;
    }
}
