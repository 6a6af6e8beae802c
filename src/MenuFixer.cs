using System;
using UnityEngine;

[Serializable]
public class MenuFixer : MonoBehaviour
{
    public Transform leftSide;

    public Transform rightSide;

    public Camera cameraLens;

    public MenuFixer()
    {
    }

    public virtual void Update()
    {
        // Spreads the two sides apart in 0.01 steps until the left marker is off the left edge of
        // the viewport, then removes this component, so it runs only for one frame.
        while ((this.cameraLens.WorldToViewportPoint(this.leftSide.position).x > 0))
        {
            Vector3 vector3 = this.leftSide.position;
            float single = vector3.x + 0.01f;
            vector3.x = single;
            this.leftSide.position = vector3;
            Vector3 vector31 = this.rightSide.position;
            float single1 = vector31.x - 0.01f;
            vector31.x = single1;
            this.rightSide.position = vector31;
        }
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
