/*
 * Fades the material alpha by fadeType. For "in", the alpha falls by 1 per second once the timer
 * passes one second; at 0 the timer resets and the object deactivates. For "out", the alpha rises
 * by 0.8 per second and is clamped at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Fadein : MonoBehaviour
{
    public float timer;

    public string fadeType;

    public Fadein()
    {
        this.fadeType = "in";
    }

    public virtual void Update()
    {
        this.timer = this.timer + Time.deltaTime;
        if (this.timer > 1 && this.fadeType == "in")
        {
            Color color = this.renderer.material.color;
            color.a = this.renderer.material.color.a - 1f * Time.deltaTime;
            this.renderer.material.color = color;
            if (this.renderer.material.color.a <= 0)
            {
                this.timer = 0;
                this.gameObject.active = false;
            }
        }
        else if (this.fadeType == "out")
        {
            Color color = this.renderer.material.color;
            color.a = this.renderer.material.color.a + 0.8f * Time.deltaTime;
            this.renderer.material.color = color;
            if (this.renderer.material.color.a >= 1)
            {
                color = this.renderer.material.color;
                color.a = 1;
                this.renderer.material.color = color;
            }
        }
    }

    public virtual void Main()
    {
    }
}
