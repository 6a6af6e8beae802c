/*
 * Destroys its own GameObject once the frame time summed in timer passes half a second.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct : MonoBehaviour
{
    public float timer;
    public SelfDestruct()
    {
    }
    public virtual void Update()
    {
        timer += Time.deltaTime;
        if (timer > 0.5f)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
