// Stand-in for 2D Toolkit's sprite animator: named clips of a given length that loop or play once and then report completion.
using System;
using System.Linq;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
    public string name;
    public float length;
    public bool loop;

    public tk2dSpriteAnimationClip(string name, float length, bool loop)
    {
        this.name = name;
        this.length = length;
        this.loop = loop;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    /// <summary>
    /// Never invoked in this stub, whereas 2D Toolkit raises it when a playing frame carries an
    /// event.
    /// </summary>
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
    tk2dSpriteAnimationClip current;
    bool playing;
    float clipTime;

    public tk2dSpriteAnimationClip CurrentClip { get { return current; } }
    public bool Playing { get { return playing; } }

    /// <summary>Starts the named clip; one already playing goes on.</summary>
    public void Play(string name)
    {
        tk2dSpriteAnimationClip clip = clips.FirstOrDefault(c => c.name == name);
        if (clip == null)
        {
            Debug.LogWarning("no clip " + name + " on " + gameObject.name);
            return;
        }
        if (clip == current && playing) return;
        current = clip;
        clipTime = 0f;
        playing = true;
    }

    public void Stop() { playing = false; }

    void Update()
    {
        if (!playing || current.loop) return;
        clipTime += Time.deltaTime;
        if (clipTime < current.length) return;
        playing = false;
        if (AnimationCompleted != null) AnimationCompleted(this, current);
    }
}
