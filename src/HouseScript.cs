/*
 * Per-house data with no behaviour: cash value (default 47), reward kind (default "cash"), an
 * alternate texture, and looted and survivor flags.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseScript : MonoBehaviour
{
    public int cashValue;

    public string reward;

    public Texture2D altTexture;

    public bool looted;

    public bool survivor;

    public HouseScript()
    {
        this.cashValue = 47;
        this.reward = "cash";
    }

    public virtual void Main()
    {
    }
}
