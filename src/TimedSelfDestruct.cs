/*
 * Destroys its own GameObject once the frame time summed in timer passes 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class TimedSelfDestruct : MonoBehaviour
{
    public float timer;
    public TimedSelfDestruct()
    {
    }
    public virtual void Update()
    {
        timer += Time.deltaTime;
        if (timer > 4)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void Main()
    {
    }
}
