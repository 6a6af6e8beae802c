/*
 * Grows a background until a marker's viewport x is 0 or less, that is, at or beyond the camera's
 * left edge. This only happens while the camera object is active. In menu mode each step adds 0.03
 * to every scale axis. When menuBG is false and gameBG is true, each step also lowers the
 * background by 0.01. The whole loop finishes within one frame.
 */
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

    public virtual void Update()
    {
        if (this.cameraLens.gameObject.active)
        {
            if (this.menuBG)
            {
                // Each iteration re-projects the marker, so growth stops on the first step that
                // reaches x <= 0.
                while (this.cameraLens.WorldToViewportPoint(this.edgeFinder.position).x > 0)
                {
                    this.BG.localScale = this.BG.localScale + new Vector3(0.03f, 0.03f, 0.03f);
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
                    this.BG.localScale = this.BG.localScale + new Vector3(0.03f, 0.03f, 0.03f);
                    Vector3 position = this.BG.position;
                    position.y = position.y - 0.01f;
                    this.BG.position = position;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
