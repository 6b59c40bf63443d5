// Stand-in for the touch-control asset's base class: captures the touch that begins while it has none,
// keeps it until it ends, and hands a move of that touch to TweakControl.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
    int capturedFinger = -1;

    public Vector2 CurrentAxisValues { get; set; }

    // Raised with the control's new input; the host can listen to it.
    public event Action<Vector3> ControllerMoved;

    // The Camera on this object or on a parent.
    public Camera ParentCamera
    {
        get
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var camera = t.GetComponent<Camera>();
                if (camera != null) return camera;
            }
            return null;
        }
    }

    protected bool IsTouchCaptured(out Touch touch)
    {
        foreach (var t in Input.touches)
        {
            if (t.phase == TouchPhase.Began && capturedFinger < 0) capturedFinger = t.fingerId;
            if (t.fingerId != capturedFinger) continue;
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) capturedFinger = -1;
            else
            {
                touch = t;
                return true;
            }
        }
        touch = default;
        return false;
    }

    // When the captured touch moved this frame, hands its position to TweakControl and answers true.
    protected bool TweakIfNeeded()
    {
        Touch touch;
        if (!IsTouchCaptured(out touch) || touch.phase != TouchPhase.Moved) return false;
        TweakControl(touch.position);
        return true;
    }

    protected abstract void TweakControl(Vector2 touchPosition);

    protected void OnControllerMoved(Vector3 input)
    {
        ControllerMoved?.Invoke(input);
    }
}
