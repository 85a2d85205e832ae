// Stand-in for NGUI's widgets: labels, buttons, panels, progress bars, the click listener and the UI camera's press state.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIButton : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>Set by the host: the object being tapped this frame.</summary>
    public static GameObject pressedObject;

    public static bool IsPressed(GameObject go) { return go != null && go == pressedObject; }
}
