using System;
using UnityEngine;

/// <summary>
/// The title screen, on the menu camera's object, so it stops while a run plays. Once the menu
/// fader has faded in, a touch starts a run.
/// </summary>
[Serializable]
public class TitleScreenManager : MonoBehaviour
{
    /// <summary>
    /// Seconds the menu has shown; createDeathScreen and returnToMenu set it back to 0.
    /// </summary>
    public float timer;

    public Playercontrol playerScript;

    public virtual void Update()
    {
        // A dead run's health, ammo and tiers are left behind: the scene is built anew, so the
        // next run begins from the scene's values.
        if (this.playerScript.health <= 0)
        {
            Application.LoadLevel(Application.loadedLevel);
            return;
        }
        this.timer = this.timer + Time.deltaTime;
        // The menu fader holds for a second, then fades over one.
        if (this.timer > 2 && (Input.touchCount > 0 || Input.GetMouseButton(0)))
        {
            // Undoes what returnToMenu does to the cameras and listeners.
            this.playerScript.menuCamera.active = false;
            this.playerScript.cameraTransform.gameObject.active = true;
            this.playerScript.myListener.enabled = true;
            this.playerScript.menuListener.enabled = false;
            // With no saved level, a new run takes its lives from startingLives.
            if (PlayerPrefs.GetInt("level") == 0)
            {
                this.playerScript.lives = this.playerScript.startingLives;
            }
            this.playerScript.restartLevel();
        }
    }

    public virtual void Main()
    {
    }
}
