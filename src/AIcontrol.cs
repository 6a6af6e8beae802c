/*
 * Drives a companion gunner that moves along the x axis near the player and shoots zombies from
 * the player's zombie list. Each frame Update calls AI. AI picks a random x target near the player
 * when its move timer runs out, walks toward it while flipping localScale.x to face the way it
 * moves, and, once the shot timer has elapsed, finds the nearest zombie in front (or behind,
 * turning around) and damages it. Sounds, casing and blood objects, their shared counters and
 * stacks, and the level all come from Playercontrol. generateAI rolls a new look and weapon set
 * and re-enables the component, and takeDamage lowers health until a death sequence disables it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AIcontrol : MonoBehaviour
{
    /// <summary>
    /// Anchor for ejected casings: each shot places a casing at this position plus an offset
    /// mirrored by facing.
    /// </summary>
    public Transform shellReference;

    /// <summary>
    /// Horizontal range around the player, in world units. Inside it the move timer counts down and
    /// shots are considered; beyond it moveDelay is zeroed, so a new target is rolled every frame.
    /// </summary>
    public float minimumDistance;

    /// <summary>
    /// Bounds in seconds for the random wait before the next movement target is chosen.
    /// </summary>
    public float minMoveWait;

    public float maxMoveWait;

    /// <summary>
    /// Bounds of the random offset from the player's x for a new target; the target on the positive
    /// side uses half of each bound.
    /// </summary>
    public float minDesiredDistance;

    public float maxDesiredDistance;

    /// <summary>
    /// World units per second while walking, multiplied by speedMod.
    /// </summary>
    public float runSpeed;

    /// <summary>
    /// A found victim is only shot if its horizontal distance is below this.
    /// </summary>
    public float shootingRange;

    /// <summary>
    /// Cooldown in seconds applied after every shot check; generateAI sets it per weapon set.
    /// </summary>
    public float maxShootDelay;

    /// <summary>
    /// Walking speed factor: 0.2 while the hit reaction clip is enabled, otherwise 1.
    /// </summary>
    public float speedMod;

    /// <summary>
    /// Whole-number x to walk toward. Assignments cast to int and truncate toward zero, e.g. 3.7
    /// becomes 3 and -2.6 becomes -2.
    /// </summary>
    private int movementTarget;

    public Playercontrol playerScript;

    public Transform playerTransform;

    public int health;

    public Transform myTransform;

    public Animation myAnimation;

    public Renderer myRenderer;

    public Renderer clownHair;

    public Renderer bandana;

    public Renderer goredana;

    /// <summary>
    /// Selects the clip suffix (1 or 2) and, in AI, the handgun path for 1 or the shotgun path
    /// otherwise.
    /// </summary>
    public int animset;

    /// <summary>
    /// Alternates between 0 and 1 on each hit so the two punch sounds take turns.
    /// </summary>
    public int soundToggler2;

    /// <summary>
    /// Clip names used by AI; generateAI overwrites all four to match animset.
    /// </summary>
    public string runString;

    public string idleString;

    public string fireString;

    public string runningfireString;

    /// <summary>
    /// AI only runs while this is 0.
    /// </summary>
    public int AIState;

    /// <summary>
    /// Hit reaction clip state for the current set. AI reads its enabled flag every frame, so
    /// generateAI must refresh it whenever the set changes.
    /// </summary>
    public AnimationState pingAnim;

    public Texture2D aliveTexture;

    public Texture2D deadTexture;

    /// <summary>
    /// Own x minus the player's x, so it is positive when this character stands to the player's
    /// right.
    /// </summary>
    private float playerDistance;

    /// <summary>
    /// Seconds left before a new movement target is rolled.
    /// </summary>
    public float moveDelay;

    /// <summary>
    /// Seconds left before the next shot check; takeDamage adds to it.
    /// </summary>
    public float shootDelay;

    private ZombieScript victimScript;

    private Transform tempParticleTransform;

    private int randomRoll;

    private int randomGun;

    private Transform bloodSprite;

    /// <summary>
    /// Inspector defaults; generateAI later replaces health, animset, maxShootDelay and the clip
    /// names.
    /// </summary>
    public AIcontrol()
    {
        this.minimumDistance = 4f;
        this.minMoveWait = 0.3f;
        this.maxMoveWait = 2f;
        this.minDesiredDistance = 0.8f;
        this.maxDesiredDistance = 2.1f;
        this.runSpeed = 2f;
        this.shootingRange = 5f;
        this.maxShootDelay = 1f;
        this.speedMod = 1f;
        this.health = 30;
        this.animset = 1;
        this.runString = "run1";
        this.idleString = "idle1";
        this.fireString = "fire1";
        this.runningfireString = "runningFire1";
    }

    /// <summary>
    /// Clip layers and mixing must be set before any clip plays, so they are configured once here.
    /// </summary>
    public virtual void Awake()
    {
        this.initAnim();
    }

    public virtual void Update()
    {
        this.AI();
    }

    /// <summary>
    /// Runs one frame in three stages: keep or roll a movement target, step toward it, then count
    /// down or attempt a shot.
    /// </summary>
    public virtual void AI()
    {
        // The speed factor is updated before the early return below, so it is current even while
        // the AI is paused or dead.
        if (this.pingAnim.enabled)
        {
            this.speedMod = 0.2f;
        }
        else
        {
            this.speedMod = 1f;
        }
        // In a non-zero state or at zero health nothing else happens, and neither timer advances.
        if (this.AIState != 0 || this.health <= 0)
        {
            return;
        }
        this.playerDistance = this.myTransform.position.x - this.playerTransform.position.x;
        // The move timer only counts down near the player. Farther away it is forced to zero, so a
        // target is re-rolled each frame until the character is close again.
        if (this.moveDelay > 0 && Mathf.Abs(this.playerDistance) <= this.minimumDistance)
        {
            this.moveDelay = this.moveDelay - Time.deltaTime;
        }
        if (Mathf.Abs(this.playerDistance) > this.minimumDistance)
        {
            this.moveDelay = 0;
        }
        if (this.moveDelay <= 0)
        {
            // Integer Random.Range excludes its upper bound, so side is 0 or 1 with equal chance.
            int side = UnityEngine.Random.Range(0, 2);
            if (side == 0)
            {
                // Example with the player at x=10 and bounds 0.8 and 2.1: this side gives 10.4 to
                // 11.05, which truncates to 10 or 11.
                this.movementTarget = (int)(this.playerTransform.position.x + UnityEngine.Random.Range(this.minDesiredDistance / 2f, this.maxDesiredDistance / 2f));
            }
            else
            {
                // With the same numbers this side gives 7.9 to 9.2, which truncates to 7, 8 or 9.
                this.movementTarget = (int)(this.playerTransform.position.x - UnityEngine.Random.Range(this.minDesiredDistance, this.maxDesiredDistance));
            }
            // A new wait is rolled only when a new target is chosen.
            this.moveDelay = UnityEngine.Random.Range(this.minMoveWait, this.maxMoveWait);
        }
        // A band of 0.1 units on each side of the target counts as arrived, and the idle clip
        // plays there.
        if (this.myTransform.position.x < this.movementTarget - 0.1f)
        {
            // A scale of -1 faces +x. The front and behind zombie searches and the casing offsets
            // and velocities reuse this sign.
            if (this.myTransform.localScale.x != -1)
            {
                Vector3 scale = this.myTransform.localScale;
                scale.x = -1;
                this.myTransform.localScale = scale;
            }
            Vector3 position = this.myTransform.position;
            position.x = this.myTransform.position.x + Time.deltaTime * this.runSpeed * this.speedMod;
            this.myTransform.position = position;
            this.myAnimation.CrossFade(this.runString, 0.2f);
        }
        else if (this.myTransform.position.x > this.movementTarget + 0.1f)
        {
            // A scale of 1 faces -x.
            if (this.myTransform.localScale.x != 1)
            {
                Vector3 scale = this.myTransform.localScale;
                scale.x = 1;
                this.myTransform.localScale = scale;
            }
            Vector3 position = this.myTransform.position;
            position.x = this.myTransform.position.x - Time.deltaTime * this.runSpeed * this.speedMod;
            this.myTransform.position = position;
            this.myAnimation.CrossFade(this.runString, 0.2f);
        }
        else
        {
            this.myAnimation.CrossFade(this.idleString, 0.15f);
        }
        // The shot timer runs regardless of distance. At zero, a shot is only considered within
        // minimumDistance, and the timer resets after the check whether or not anything was hit.
        if (this.shootDelay > 0)
        {
            this.shootDelay = this.shootDelay - Time.deltaTime;
        }
        else if (Mathf.Abs(this.playerDistance) <= this.minimumDistance)
        {
            // Starting at 100 lets any zombie closer than 100 units win the first comparison.
            float distance = 0f;
            float closestDistance = 100f;
            GameObject victim = null;
            // Front search: distance times scale is positive only on the faced side. For example,
            // at x=5 with scale -1, a zombie at 7 gives -2 * -1 = 2. Null entries are skipped, and
            // candidates must be within 4.3 units of the player.
            GameObject[] zombies = this.playerScript.zombieList;
            for (int i = 0; i < zombies.Length; i++)
            {
                if (!zombies[i])
                {
                    continue;
                }
                distance = this.myTransform.position.x - zombies[i].transform.position.x;
                if (distance * this.myTransform.localScale.x > 0
                    && distance * this.myTransform.localScale.x < closestDistance
                    && Mathf.Abs(this.playerTransform.position.x - zombies[i].transform.position.x) < 4.3f)
                {
                    victim = zombies[i];
                    closestDistance = Mathf.Abs(distance);
                }
            }
            // When nothing is in front, the list is searched again on the opposite side.
            if (!victim && this.playerDistance <= this.minimumDistance)
            {
                GameObject[] zombiesBehind = this.playerScript.zombieList;
                for (int j = 0; j < zombiesBehind.Length; j++)
                {
                    if (!zombiesBehind[j])
                    {
                        continue;
                    }
                    distance = this.myTransform.position.x - zombiesBehind[j].transform.position.x;
                    // Behind-side products are negative, so the negated product is the distance and
                    // the nearest zombie behind wins.
                    if (distance * this.myTransform.localScale.x < 0
                        && -distance * this.myTransform.localScale.x < closestDistance
                        && Mathf.Abs(this.playerTransform.position.x - zombiesBehind[j].transform.position.x) < 4.3f)
                    {
                        victim = zombiesBehind[j];
                        closestDistance = Mathf.Abs(distance);
                    }
                }
                // Turning toward a victim found behind makes the current x the target and rolls a
                // fresh wait, so the character stops to shoot.
                if (victim)
                {
                    Vector3 scale = this.myTransform.localScale;
                    scale.x = this.myTransform.localScale.x * -1;
                    this.myTransform.localScale = scale;
                    this.movementTarget = (int)this.myTransform.position.x;
                    this.moveDelay = UnityEngine.Random.Range(this.minMoveWait, this.maxMoveWait);
                }
            }
            // closestDistance holds an absolute value here, and shootingRange (default 5) limits
            // the shot even though the search accepts anything under 100.
            if (victim && Mathf.Abs(closestDistance) < this.shootingRange)
            {
                // Still outside the arrival band means the character is walking, so the arm-only
                // running fire clip plays instead of the full-body one.
                if (this.myTransform.position.x > this.movementTarget + 0.1f || this.myTransform.position.x < this.movementTarget - 0.1f)
                {
                    this.myAnimation.Play(this.runningfireString);
                }
                else
                {
                    this.myAnimation.Play(this.fireString);
                }
                // Handgun path. Casings shell1 to shell18 in the depot are reused in turn through
                // the shared whichShell counter, which wraps from 18 back to 1 after use.
                if (this.animset == 1)
                {
                    this.playerScript.handgun1Sound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    this.playerScript.handgun1Sound.Play();
                    this.tempParticleTransform = this.playerScript.shellCasingDepot.Find("shell" + this.playerScript.whichShell);
                    this.tempParticleTransform.position = this.shellReference.position + new Vector3(0.3f * this.myTransform.localScale.x, 0.18f, -0.1f);
                    this.tempParticleTransform.rotation = Quaternion.identity;
                    this.playerScript.whichShell = this.playerScript.whichShell + 1;
                    if (this.playerScript.whichShell > 18)
                    {
                        this.playerScript.whichShell = 1;
                    }
                    // Each shot pushes one entry onto each of the five stacks. The horizontal
                    // speed and spin are multiplied by scale, so they mirror with facing.
                    this.playerScript.shells.Push(this.tempParticleTransform);
                    this.playerScript.shellsX.Push(UnityEngine.Random.Range(1.7f, 3.7f) * this.myTransform.localScale.x);
                    this.playerScript.shellsY.Push(UnityEngine.Random.Range(5.1f, 7.2f));
                    this.playerScript.shellsSpin.Push(UnityEngine.Random.Range(-1.7f, -5.1f) * this.myTransform.localScale.x);
                    this.playerScript.shellsMaterial.Push(1);
                }
                else
                {
                    // Shotgun path: one of two sounds is picked with equal chance.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        this.playerScript.shotgun1Sound.Play();
                    }
                    else
                    {
                        this.playerScript.shotgun2Sound.Play();
                    }
                    // Shotgun casings cycle between shotty1 and shotty2 only.
                    this.tempParticleTransform = this.playerScript.shellCasingDepot.Find("shotty" + this.playerScript.whichShotty);
                    this.tempParticleTransform.position = this.shellReference.position + new Vector3(0.8f * this.myTransform.localScale.x, 0.18f, 0.1f);
                    this.tempParticleTransform.rotation = Quaternion.identity;
                    this.playerScript.whichShotty = this.playerScript.whichShotty + 1;
                    if (this.playerScript.whichShotty > 2)
                    {
                        this.playerScript.whichShotty = 1;
                    }
                    this.playerScript.shells.Push(this.tempParticleTransform);
                    this.playerScript.shellsX.Push(UnityEngine.Random.Range(1.7f, 3.7f) * this.myTransform.localScale.x);
                    this.playerScript.shellsY.Push(UnityEngine.Random.Range(6.1f, 8.2f));
                    this.playerScript.shellsSpin.Push(UnityEngine.Random.Range(-3.7f, -5.1f) * this.myTransform.localScale.x);
                    this.playerScript.shellsMaterial.Push(1);
                }
                // Damage is 1 + round((level - 1) * 0.45). Level 1 deals 1, level 3 deals 2 (0.9
                // rounds to 1), and level 5 deals 3 (1.8 rounds to 2).
                this.victimScript = (ZombieScript)victim.GetComponent("ZombieScript");
                this.victimScript.dealDamage(1 + Mathf.RoundToInt((this.playerScript.level - 1) * 0.45f), 1);
            }
            this.shootDelay = this.maxShootDelay;
        }
    }

    /// <summary>
    /// Resets accessories, rolls a skin family and a weapon, sets the matching clip set and stats,
    /// places the character at the player's x and plays its entry clip, then re-enables the
    /// component.
    /// </summary>
    public virtual void generateAI()
    {
        this.myAnimation.Stop();
        this.clownHair.enabled = false;
        this.bandana.enabled = false;
        this.goredana.enabled = false;
        // Integer ranges exclude the max, so randomRoll is 1 to 7, one branch each, and randomGun
        // is 1 to 6.
        this.randomRoll = UnityEngine.Random.Range(1, 8);
        this.randomGun = UnityEngine.Random.Range(1, 7);
        if (this.randomRoll == 1)
        {
            // Each family array gives the living texture at the gun index and the dead texture at
            // index 17. Only the ninja, clown and gore families also enable an accessory renderer.
            this.aliveTexture = this.playerScript.hickSkin[this.randomGun];
            this.deadTexture = this.playerScript.hickSkin[17];
        }
        else
        {
            if (this.randomRoll == 2)
            {
                this.aliveTexture = this.playerScript.ninjaSkin[this.randomGun];
                this.deadTexture = this.playerScript.ninjaSkin[17];
                this.bandana.enabled = true;
            }
            else
            {
                if (this.randomRoll == 3)
                {
                    this.aliveTexture = this.playerScript.clownSkin[this.randomGun];
                    this.deadTexture = this.playerScript.clownSkin[17];
                    this.clownHair.enabled = true;
                }
                else
                {
                    if (this.randomRoll == 4)
                    {
                        this.aliveTexture = this.playerScript.goreSkin[this.randomGun];
                        this.deadTexture = this.playerScript.goreSkin[17];
                        this.goredana.enabled = true;
                    }
                    else
                    {
                        if (this.randomRoll == 5)
                        {
                            this.aliveTexture = this.playerScript.copSkin[this.randomGun];
                            this.deadTexture = this.playerScript.copSkin[17];
                        }
                        else
                        {
                            if (this.randomRoll == 6)
                            {
                                this.aliveTexture = this.playerScript.docSkin[this.randomGun];
                                this.deadTexture = this.playerScript.docSkin[17];
                            }
                            else
                            {
                                if (this.randomRoll == 7)
                                {
                                    this.aliveTexture = this.playerScript.workerSkin[this.randomGun];
                                    this.deadTexture = this.playerScript.workerSkin[17];
                                }
                            }
                        }
                    }
                }
            }
        }
        this.myRenderer.material.mainTexture = this.aliveTexture;
        // Guns 1 to 3 use set 1 with a 0.5 second cooldown; guns 4 to 6 use set 2 with 0.7
        // seconds.
        if (this.randomGun <= 3)
        {
            this.animset = 1;
            this.maxShootDelay = 0.5f;
            this.runString = "run1";
            this.idleString = "idle1";
            this.fireString = "fire1";
            this.runningfireString = "runningfire1";
        }
        else
        {
            this.animset = 2;
            this.maxShootDelay = 0.7f;
            this.runString = "run2";
            this.idleString = "idle2";
            this.fireString = "fire2";
            this.runningfireString = "runningfire2";
        }
        this.health = 40;
        this.myAnimation.Play("idle" + this.animset);
        // Refreshed because the set may have changed, and AI reads it every frame.
        this.pingAnim = this.myAnimation["ping" + this.animset];
        // A zero moveDelay forces a new target on the first frame, and shootDelay holds fire for
        // one second.
        this.moveDelay = 0;
        this.shootDelay = 1f;
        Vector3 position = this.myTransform.position;
        position.x = this.playerTransform.position.x;
        this.myTransform.position = position;
        // The entry clip is on layer 4 (set in initAnim), so it plays over the layer 1 idle
        // started just above.
        this.myAnimation.Play("enter" + this.animset);
        position = this.myTransform.position;
        position.y = 0.02866f;
        this.myTransform.position = position;
        // Re-enabling resumes Update, which takeDamage switches off on death.
        this.enabled = true;
    }

    /// <summary>
    /// Layers set priority: looping locomotion on 1, firing on 2, the additive hit reaction on 3,
    /// entry on 4 and death on 5. Higher layers take weight first.
    /// </summary>
    public virtual void initAnim()
    {
        this.myAnimation["fire1"].layer = 2;
        this.myAnimation["fire2"].layer = 2;
        this.myAnimation["runningfire1"].layer = 2;
        this.myAnimation["runningfire2"].layer = 2;
        this.myAnimation["run1"].layer = 1;
        this.myAnimation["run1"].wrapMode = WrapMode.Loop;
        this.myAnimation["run2"].layer = 1;
        this.myAnimation["run2"].wrapMode = WrapMode.Loop;
        this.myAnimation["idle1"].layer = 1;
        this.myAnimation["idle1"].wrapMode = WrapMode.Loop;
        this.myAnimation["idle2"].layer = 1;
        this.myAnimation["idle2"].wrapMode = WrapMode.Loop;
        this.myAnimation["ping1"].layer = 3;
        this.myAnimation["ping1"].blendMode = AnimationBlendMode.Additive;
        this.myAnimation["ping2"].layer = 3;
        this.myAnimation["ping2"].blendMode = AnimationBlendMode.Additive;
        // Running fire only animates the weapon arm hierarchy, so the legs keep the layer 1 run
        // cycle. Standing fire mixes from Uberroot and covers the rig below it.
        Transform mixTransform = this.myTransform.Find("Uberroot/weaponarm");
        this.myAnimation["runningfire1"].AddMixingTransform(mixTransform);
        this.myAnimation["runningfire2"].AddMixingTransform(mixTransform);
        mixTransform = this.myTransform.Find("Uberroot");
        this.myAnimation["fire1"].AddMixingTransform(mixTransform);
        this.myAnimation["fire2"].AddMixingTransform(mixTransform);
        this.myAnimation["death"].layer = 5;
        // ClampForever holds the final death pose.
        this.myAnimation["death"].wrapMode = WrapMode.ClampForever;
        this.myAnimation["enter1"].layer = 4;
        this.myAnimation["enter2"].layer = 4;
    }

    /// <summary>
    /// Coroutine, so it only runs when started with StartCoroutine. Each hit adds 0.04 seconds to
    /// shootDelay, alternates the punch sound and subtracts health, then plays either the hit
    /// reaction with blood or the death sequence.
    /// </summary>
    public virtual IEnumerator takeDamage(int howMuchDamage)
    {
        this.shootDelay = this.shootDelay + 0.04f;
        if (this.soundToggler2 == 0)
        {
            this.soundToggler2 = 1;
            this.playerScript.punchSound1.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.playerScript.punchSound1.Play();
        }
        else
        {
            this.playerScript.punchSound2.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.playerScript.punchSound2.Play();
            this.soundToggler2 = 0;
        }
        this.health = this.health - Mathf.RoundToInt(howMuchDamage);
        if (this.health > 0)
        {
            // Rewinding lets a new hit restart a reaction that is already playing.
            this.pingAnim.normalizedTime = 0f;
            this.myAnimation.Play("ping" + this.animset);
            // Runs for i = 1 and 2, spawning two blood sprites per hit. They are reused from
            // blood1 to blood15 through the shared whichBlood counter.
            for (int i = 1; i < 3; i++)
            {
                this.bloodSprite = this.playerScript.shellCasingDepot.Find("blood" + this.playerScript.whichBlood);
                this.bloodSprite.position = this.myTransform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(0.3f, 1f), 0f);
                float angle = UnityEngine.Random.Range(0f, 360f);
                Vector3 angles = this.bloodSprite.localEulerAngles;
                angles.z = angle;
                this.bloodSprite.localEulerAngles = angles;
                float randomScale = UnityEngine.Random.Range(0.6f, 1.7f);
                this.bloodSprite.localScale = new Vector3(randomScale, randomScale, randomScale);
                this.playerScript.whichBlood = this.playerScript.whichBlood + 1;
                if (this.playerScript.whichBlood > 15)
                {
                    this.playerScript.whichBlood = 1;
                }
                this.playerScript.shells.Push(this.bloodSprite);
                this.playerScript.shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f));
                this.playerScript.shellsY.Push(UnityEngine.Random.Range(6.1f, 12.2f));
                this.playerScript.shellsSpin.Push(777);
                this.playerScript.shellsMaterial.Push(4);
            }
        }
        else
        {
            // The point passed to the player's headshot handler is 1.5 units above this character.
            this.playerScript.zombieHeadshot(this.myTransform.position + new Vector3(0f, 1.5f, 0f), 0f);
            this.myRenderer.material.mainTexture = this.deadTexture;
            this.myAnimation["death"].normalizedTime = 0f;
            this.myAnimation.Play("death", PlayMode.StopAll);
            this.playerScript.playerDeathSound.Play();
            // After 8.2 seconds the body drops to y = -10 and the component is disabled until
            // generateAI runs again.
            yield return new WaitForSeconds(8.2f);
            Vector3 position = this.myTransform.position;
            position.y = -10f;
            this.myTransform.position = position;
            this.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
