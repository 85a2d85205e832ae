// Stand-in for NGUI's tweens: they run on real time once enabled, end at `to`, turn off and send the finish message.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    /// <summary>The object told when the tween ends, and the method it is told to run.</summary>
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;

    void Update()
    {
        factor = duration > 0f ? factor + Time.unscaledDeltaTime / duration : 1f;
        if (factor < 1f)
        {
            OnUpdate(factor);
            return;
        }
        factor = 1f;
        OnUpdate(1f);
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    protected abstract void OnUpdate(float f);

    public void Play() { enabled = true; }

    public void ResetToBeginning()
    {
        factor = 0f;
        OnUpdate(0f);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to = Vector3.one;

    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenTransform : UITweener
{
    public Transform from, to;

    protected override void OnUpdate(float f)
    {
        if (from == null || to == null) return;
        transform.position = Vector3.Lerp(from.position, to.position, f);
        transform.localScale = Vector3.Lerp(from.localScale, to.localScale, f);
    }
}
