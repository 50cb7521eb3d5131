// Stand-in for NGUI, the UI library: only the widgets and members that the project calls, drawing nothing.
using System;
using UnityEngine;

public class UIToggle : MonoBehaviour { public bool value; }
public class UILabel : MonoBehaviour { public string text = ""; }

public class UIPopupList : MonoBehaviour
{
    // What the scene hangs on the popup: called each time its value changes.
    public Action onChange;
    string selection;

    public string value
    {
        get { return selection; }
        set { selection = value; onChange?.Invoke(); }
    }
}

// Tweens end at once: playing forward brings the object to the tween's end.
public class UITweener : MonoBehaviour
{
    public int timesPlayed;
    public void ResetToBeginning() { }
    public virtual void PlayForward() { timesPlayed++; }
}

public class TweenAlpha : UITweener { }
public class TweenScale : UITweener { }

public class TweenTransform : UITweener
{
    public Transform from, to;

    public override void PlayForward()
    {
        base.PlayForward();
        transform.position = to.position;
    }
}
