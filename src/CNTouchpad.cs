/*
 * Turns touch drags into world-space movement: each pass compares the touch's world point with the
 * stored one, publishes the difference and stores the new point.
 */
using System;
using UnityEngine;

public class CNTouchpad : CNAbstractController
{

    [SerializeField]
    [HideInInspector]
    private bool _isAlwaysNormalized = true;

    public bool IsAlwaysNormalized
    {
        get
        {
            return this._isAlwaysNormalized;
        }
        set
        {
            this._isAlwaysNormalized = value;
        }
    }

    public Vector3 PreviousPosition
    {
        get;
        set;
    }

    protected virtual void Update()
    {
        if (this.TweakIfNeeded())
        {
            return;
        }
        Touch touch;
        // When TweakIfNeeded did not act, a captured touch only resets the baseline, so the next
        // delta starts where the finger is now.
        if (!base.IsTouchCaptured(out touch))
        {
            return;
        }
        this.PreviousPosition = base.ParentCamera.ScreenToWorldPoint(touch.position);
    }

    protected override void TweakControl(Vector2 touchPosition)
    {
        Vector3 worldPosition = base.ParentCamera.ScreenToWorldPoint(touchPosition);
        Vector3 delta = worldPosition - this.PreviousPosition;
        // Normalizing keeps only direction: (3,4,0) becomes (0.6,0.8,0), and a zero delta stays
        // zero.
        if (this.IsAlwaysNormalized)
        {
            delta.Normalize();
        }
        base.CurrentAxisValues = delta;
        base.OnControllerMoved(delta);
        this.PreviousPosition = worldPosition;
    }
}
