/*
 * On the first Update, moves the two sides toward each other by 0.01 per step until the left
 * side's viewport x is 0 or less. It then destroys this component, so the adjustment runs only
 * once.
 */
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
        while ((this.cameraLens.WorldToViewportPoint(this.leftSide.position).x > 0))
        {
            Vector3 leftPosition = this.leftSide.position;
            leftPosition.x = leftPosition.x + 0.01f;
            this.leftSide.position = leftPosition;
            Vector3 rightPosition = this.rightSide.position;
            rightPosition.x = rightPosition.x - 0.01f;
            this.rightSide.position = rightPosition;
        }
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
