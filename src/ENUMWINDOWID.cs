/// <summary>
/// Ids of the registered windows; W_None stands for no current window.
/// </summary>
public enum ENUMWINDOWID {
    W_None,
    W_Menu,
    W_Pause,
    W_BreakRecord,
    W_GameOver,
    W_Gift,
}
