using System;
using UnityEngine;

[Serializable]
public class BGFixer : MonoBehaviour
{
    public Transform edgeFinder;

    public Camera cameraLens;

    public Transform BG;

    public bool menuBG;

    public bool gameBG;

    public BGFixer()
    {
        this.menuBG = true;
    }

    /// <summary>
    /// Grows the background until the edge marker is at or left of the camera's left viewport edge,
    /// all within one frame.
    /// </summary>
    public virtual void Update()
    {
        if (this.cameraLens.gameObject.active)
        {
            if (this.menuBG)
            {
                // If scaling never moves the edge marker past the viewport edge, this loop never
                // ends and the frame freezes.
                while (this.cameraLens.WorldToViewportPoint(this.edgeFinder.position).x > 0)
                {
                    Vector3 vector31 = this.BG.localScale;
                    Vector3 vector32 = new Vector3(0.03f, 0.03f, 0.03f);
                    vector31 = vector31 + vector32;
                    this.BG.localScale = vector31;
                }
            }
            else
            {
                if (!this.gameBG)
                {
                    return;
                }
                while (this.cameraLens.WorldToViewportPoint(this.edgeFinder.position).x > 0)
                {
                    Vector3 vector35 = this.BG.localScale;
                    Vector3 vector36 = new Vector3(0.03f, 0.03f, 0.03f);
                    vector35 = vector35 + vector36;
                    this.BG.localScale = vector35;
                    Vector3 vector37 = this.BG.position;
                    // The in-game background also sinks 0.01 per step, keeping its placement as it
                    // grows.
                    float single = vector37.y - 0.01f;
                    vector37.y = single;
                    this.BG.position = vector37;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
