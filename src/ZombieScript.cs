/*
 * Drives one zombie enemy in a side-on scene, where only the x axis matters for chasing. Awake
 * caches the animation states, finds the objects tagged "Player" and "AI", and sets up layers,
 * wrap modes and partial-body mixing. Update runs every frame and picks one behaviour by priority:
 * zap flicker, emerging, stun, chainsaw hit, then chasing and attacking, victory pose, or the dead
 * countdown. dealDamage, called from outside, applies crit rolls and the player's bonus
 * multipliers, then either starts a hit reaction or runs the death branch. Death ends in
 * resetZombie, which parks the zombie below the scene and disables this script. The airVelocity
 * sentinel and the stun and zap timers are written by dealDamage and read by Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieScript : MonoBehaviour {

	private Transform myTransform;
	private Animation myAnimation;
	private Transform playerTransform;

	private Transform AITransform;
	
	private Renderer myRenderer;
	
	public Transform cameraTransform;
	
	public ZombieScript myScript;

	public float moveSpeed = 0.8f;
	public int health = 10;
	public float attackDelay = 0.15f;
	public int attackPower = 5;
	
	private Playercontrol playerScript;
	private AIcontrol AIScript;

	public Texture2D normalTexture;
	public Texture2D decapTexture;
	public Texture2D burnTexture;
	public Texture2D ashTexture;
	public Texture2D blueAshTexture;
	public Texture2D zapTexture;
	
	public int cashValue;
	
	/// <summary>
	/// Seconds-like counter for the dead countdown. It grows at 1.2 per second, so resetZombie
	/// fires after 2.5 s once it reaches 3.
	/// </summary>
	private float deathCounter = 0;
	/// <summary>
	/// Seconds left before another hit may land; each hit sets it to attackDelay.
	/// </summary>
	public float attackCooldown = 0;

	public float despawnRange = 7;

	/// <summary>
	/// -100 means the zombie is on the ground. Any other value is the upward speed of a knockback
	/// arc, which Update reduces by 35 per second until landing.
	/// </summary>
	private float airVelocity = -100;
	/// <summary>
	/// Horizontal speed in units per second during a knockback arc, set together with airVelocity
	/// by dealDamage.
	/// </summary>
	private float airDirection;
	
	/// <summary>
	/// While true, Update plays only the emerge animation and skips all other behaviour.
	/// </summary>
	public bool underground;
	
	/// <summary>
	/// Set to 0.8 by burn damage; while positive the zombie stands still in the burn loop.
	/// </summary>
	public float stunTimer;
	/// <summary>
	/// Set to 0.45 by zap damage. While positive it outranks every other state and the texture
	/// flickers.
	/// </summary>
	public float zapTimer;

	private AnimationState walk;
	private AnimationState emerge;
	private AnimationState ping1;
	private AnimationState ping2;
	private AnimationState ping3;
	private AnimationState ping4;
	private AnimationState headshot;
	private AnimationState splatterDeath;
	private AnimationState decap;
	private AnimationState chainsawedAnim;
	private AnimationState burnAnim;
	private AnimationState zapAnim;
	private AnimationState ashAnim;
	private AnimationState attackAnim;
	private AnimationState victoryAnim;
	
	/// <summary>
	/// Signed x offset, player minus zombie: a positive value means the player is at larger x. Both
	/// offsets are refreshed at the top of Update.
	/// </summary>
	public float playerDistance;
	public float AIDistance;
	
	/// <summary>
	/// Scratch value reused for crit rolls and for picking a ping animation.
	/// </summary>
	public int tempRandom;
	
	public void Awake () {
		// Caches the legacy Animation component; every state lookup below reads from it.
		myAnimation = animation;
		walk = myAnimation["walk"];
		emerge = myAnimation["emerge"];
		ping1 = myAnimation["ping1"];
		ping2 = myAnimation["ping2"];
		ping3 = myAnimation["ping3"];
		ping4 = myAnimation["ping4"];
		headshot = myAnimation["headshot"];
		splatterDeath = myAnimation["splatterdeath"];
		decap = myAnimation["decap"];
		chainsawedAnim = myAnimation["chainsawed"];
		burnAnim = myAnimation["burn"];
		zapAnim = myAnimation["zap"];
		ashAnim = myAnimation["ash"];
		victoryAnim = myAnimation["victory"];
		attackAnim = myAnimation["attack"];
		myTransform = transform;
		
		myScript = this;
		// The child "zombiegeo" holds the renderer whose material texture is swapped for burn,
		// zap, ash and decap looks.
		myRenderer = transform.Find ("zombiegeo").renderer;
		// Awake needs exactly one object tagged "Player" and one tagged "AI" to exist; otherwise
		// the GetComponent calls that follow fail.
		GameObject theObject = GameObject.FindWithTag("Player");
		playerTransform = (Transform)theObject.GetComponent(typeof(Transform));
		playerScript = (Playercontrol)theObject.GetComponent(typeof(Playercontrol));
		
		GameObject AIObject = GameObject.FindWithTag("AI");
		AITransform = (Transform)AIObject.GetComponent(typeof(Transform));
		AIScript = (AIcontrol)AIObject.GetComponent(typeof(AIcontrol));
		
		// The walk loop sits on layer 0 so the higher-layer hit, attack and death clips override
		// it. The four ping clips sit on layers 2 to 5, so they can overlap one another.
		walk.wrapMode = WrapMode.Loop;
		walk.layer = 0;
		emerge.layer = 1;

		ping1.layer = 5;
		ping2.layer = 2;
		ping3.layer = 4;
		ping4.layer = 3;
		headshot.layer = 5;
		// ClampForever holds a death pose on its last frame until resetZombie stops the clip.
		headshot.wrapMode = WrapMode.ClampForever;
		splatterDeath.layer = 5;
		splatterDeath.wrapMode = WrapMode.ClampForever;
		decap.layer = 5;
		decap.wrapMode = WrapMode.ClampForever;
		chainsawedAnim.layer = 5;
		chainsawedAnim.speed = 1.5f;
		burnAnim.layer = 5;
		burnAnim.wrapMode = WrapMode.Loop;
		zapAnim.layer = 5;
		zapAnim.wrapMode = WrapMode.Loop;
		ashAnim.layer = 5;
		ashAnim.wrapMode = WrapMode.ClampForever;
		attackAnim.layer = 5;
		victoryAnim.layer = 5;
		victoryAnim.wrapMode = WrapMode.Loop;

		// Attack starts invisible. Each hit snaps the weight to 1, and walking fades it by 6 per
		// second, so the fade takes about 1/6 s.
		attackAnim.weight = 0;
		attackAnim.wrapMode = WrapMode.Loop;
		
		// Bones under "uberroot" used to limit which parts each ping flinch animates.
		var blood1 = transform.Find("uberroot/blood1");
		var blood2 = transform.Find("uberroot/blood2");
		var blood3 = transform.Find("uberroot/blood3");
		var blood4 = transform.Find("uberroot/blood4");
		var head = transform.Find("uberroot/head");
		var leftarm = transform.Find("uberroot/leftarm");
		var rightarm = transform.Find("uberroot/rightarm");
		var torso = transform.Find("uberroot/torso");
		var i = 0;
		// Each ping clip is restricted to head, arms and torso, so the legs keep walking during a
		// flinch. Each clip also gets one blood bone, paired in reverse order.
		for (i = 1; i <= 4; i++) {
			myAnimation["ping"+i].AddMixingTransform(head);
			myAnimation["ping"+i].AddMixingTransform(leftarm);
			myAnimation["ping"+i].AddMixingTransform(rightarm);
			myAnimation["ping"+i].AddMixingTransform(torso);
		}
		ping1.AddMixingTransform(blood4);
		ping2.AddMixingTransform(blood3);
		ping3.AddMixingTransform(blood2);
		ping4.AddMixingTransform(blood1);
	}
	
	public void Update () {
	
		// Only x is compared; height and depth differences are ignored.
		playerDistance = playerTransform.position.x - myTransform.position.x;
		AIDistance = AITransform.position.x - myTransform.position.x;
		
		// The zap state freezes movement. Every frame swaps between the zap and normal textures,
		// and expiry restores the normal texture and disables the zap clip.
		if(zapTimer > 0) {
			underground = false;
			zapTimer -= Time.deltaTime;
			if(zapTimer <= 0) {
				myRenderer.material.mainTexture = normalTexture;
				zapAnim.enabled = false;
			}
			else {
				if(myRenderer.material.mainTexture == zapTexture) myRenderer.material.mainTexture = normalTexture;
				else myRenderer.material.mainTexture = zapTexture;
			}
		}
		else {
		// The cross-fade is reissued every frame while emerging.
		if(underground == true) {
			myAnimation.CrossFade("emerge", 0.22f);
			// Emerging ends at 90% of the clip, or at once when the zombie is more than 4 units
			// from the camera in x.
			if(emerge.normalizedTime >= 0.9f || Mathf.Abs(cameraTransform.position.x - myTransform.position.x) > 4) {
				underground = false;
				myAnimation.Stop("emerge");
			}
		}
		else {
			// Stun suspends movement. The burn clip is switched off only when the timer crosses
			// zero.
			if(stunTimer > 0) {
				stunTimer -= Time.deltaTime;
				underground = false;
				if(stunTimer <= 0) burnAnim.enabled = false;
			}
			else {
				// While the chainsaw reaction clip is enabled, the zombie does not move.
				if(chainsawedAnim.enabled == true) underground = false;
				else {
					// Normal chase runs only while the zombie and player are both alive, the
					// player is outdoors, and no exit sequence is running.
					if(health > 0 && playerScript.health > 0 && playerScript.indoors == false && playerScript.exitSequence == 0) {
						if(attackCooldown > 0) attackCooldown -= Time.deltaTime;
						// Restores the normal look after a burn stun, because the stun branch
						// above never resets the texture.
						if(myRenderer.material.mainTexture == burnTexture) myRenderer.material.mainTexture = normalTexture;
						// Facing is stored as the sign of scale x, and the movement branches below
						// read it. Example: player at x=5, zombie at x=3, so playerDistance is 2,
						// scale becomes -1, and the zombie moves +moveSpeed per second.
						if(playerDistance > 0) myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
						else myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
						// Chase and attacks run only on the ground; an airborne zombie just
						// follows its arc.
						if(airVelocity == -100) {		
							// A zombie more than 8 units from the player is reset immediately.
							if(Mathf.Abs(playerDistance) > 8 && playerScript.exitSequence == 0) StartCoroutine(resetZombie(0));
							else if(Mathf.Abs(AIDistance) <= 0.5f && AIScript.enabled == true && AIScript.health > 0) {
								if(AIDistance < 0 && myTransform.localScale.x != 1) myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
								if(AIDistance >= 0 && myTransform.localScale.x != -1) myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
								if(attackCooldown <= 0) {
									attackCooldown = attackDelay;
									AIScript.StartCoroutine(AIScript.takeDamage(attackPower));
									attackAnim.weight = 1;
									myAnimation.CrossFade("attack", 0.08f);
								}
							}
							else {
								// The zombie walks toward the player until within 0.5 units, then
								// attacks whenever the cooldown allows.
								if(myTransform.localScale.x == 1) {
									if(Mathf.Abs(playerDistance) > 0.5f) {
										myTransform.position = new Vector3(myTransform.position.x - moveSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
										if(attackAnim.weight > 0) attackAnim.weight = attackAnim.weight - 6 * Time.deltaTime;
									}
									else {
										if(Mathf.Abs(playerDistance) <= 0.5f) {
											if(attackCooldown <= 0 && playerScript.health > 0) {
												attackCooldown = attackDelay;
												playerScript.takeDamage(attackPower);
												attackAnim.weight = 1;
												myAnimation.CrossFade("attack", 0.08f);
											}
										}
									}
								}
								else {
									if(myTransform.localScale.x == -1) {
										if(Mathf.Abs(playerDistance) > 0.5f) {
											myTransform.position = new Vector3(myTransform.position.x + moveSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
											if(attackAnim.weight > 0) attackAnim.weight = attackAnim.weight - 6 * Time.deltaTime;
										}
										else {
											if(Mathf.Abs(playerDistance) <= 0.5f) {
												if(attackCooldown <= 0 && playerScript.health > 0) {
													attackCooldown = attackDelay;
													playerScript.takeDamage(attackPower);
													attackAnim.weight = 1;
													myAnimation.CrossFade("attack", 0.08f);
												}
											}
										}
									}
								}
							}
						}
						else {
							// Integrates the arc: y moves by airVelocity, x by airDirection, and
							// the speed drops 35 per second². Example: a launch at 7 peaks after
							// 0.2 s at 0.7 units and lands near 0.4 s. Landing snaps y to -0.015
							// and restores the sentinel.
							if(airVelocity != -100) {
								myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + airVelocity * Time.deltaTime, myTransform.localPosition.z);
								myTransform.localPosition = new Vector3(myTransform.localPosition.x + airDirection * Time.deltaTime, myTransform.localPosition.y, myTransform.localPosition.z);
								airVelocity -= 35f * Time.deltaTime;
								if(myTransform.localPosition.y <= -0.015f) {
									myTransform.localPosition = new Vector3(myTransform.localPosition.x, -0.015f, myTransform.localPosition.z);
									airVelocity = -100;
								}
							}
						}
					}
					else {
						// The victory clip starts once when the player dies, at a random point of
						// its loop, so zombies celebrating together are out of step.
						if(playerScript.health <= 0 && health > 0) {
							if(victoryAnim.enabled == false) {
								myAnimation.CrossFade("victory", 0.1f);
								victoryAnim.normalizedTime = Random.Range(0, 1.0f);
							}
							if(airVelocity != -100) {
								myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + airVelocity * Time.deltaTime, myTransform.localPosition.z);
								myTransform.localPosition = new Vector3(myTransform.localPosition.x + airDirection * Time.deltaTime, myTransform.localPosition.y, myTransform.localPosition.z);
								airVelocity -= 35f * Time.deltaTime;
								if(myTransform.localPosition.y <= -0.015f) {
									myTransform.localPosition = new Vector3(myTransform.localPosition.x, -0.015f, myTransform.localPosition.z);
									airVelocity = -100;
								}
							}
						}
						else {
							// Indoors or during an exit sequence, the zombie keeps walking in its
							// last facing direction without turning and never attacks the player.
							// Only the AI can still be hit.
							if((playerScript.indoors == true && health > 0) || (playerScript.exitSequence != 0 && health > 0)) {
								if(attackCooldown > 0) attackCooldown -= Time.deltaTime;
								if(myRenderer.material.mainTexture == burnTexture) myRenderer.material.mainTexture = normalTexture;
								// During an exit sequence the distance reset is skipped, so
								// zombies are kept however far they wander.
								if(Mathf.Abs(playerDistance) > 8 && playerScript.exitSequence == 0) StartCoroutine(resetZombie(0));
								else if(Mathf.Abs(AIDistance) <= 0.5f && AIScript.enabled == true && AIScript.health > 0) {
									if(AIDistance < 0 && myTransform.localScale.x != 1) myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
									if(AIDistance >= 0 && myTransform.localScale.x != -1) myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
									if(attackCooldown <= 0) {
										attackCooldown = attackDelay;
										AIScript.StartCoroutine(AIScript.takeDamage(attackPower));
										attackAnim.weight = 1;
										myAnimation.CrossFade("attack", 0.08f);
									}
								}
								else {
									if(myTransform.localScale.x == 1)  {
										myTransform.position = new Vector3(myTransform.position.x - moveSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
										myAnimation.CrossFade("walk", 0.15f);
										if(attackAnim.weight > 0) attackAnim.weight = attackAnim.weight - 6 * Time.deltaTime;
									}
									if(myTransform.localScale.x == -1) {
										myTransform.position = new Vector3(myTransform.position.x + moveSpeed * Time.deltaTime, myTransform.position.y, myTransform.position.z);
										myAnimation.CrossFade("walk", 0.15f);
										if(attackAnim.weight > 0) attackAnim.weight = attackAnim.weight - 6 * Time.deltaTime;
									}
								}
								if(airVelocity != -100) {
									myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + airVelocity * Time.deltaTime, myTransform.localPosition.z);
									myTransform.localPosition = new Vector3(myTransform.localPosition.x + airDirection * Time.deltaTime, myTransform.localPosition.y, myTransform.localPosition.z);
									airVelocity -= 35f * Time.deltaTime;
									if(myTransform.localPosition.y <= -0.015f) {
										myTransform.localPosition = new Vector3(myTransform.localPosition.x, -0.015f, myTransform.localPosition.z);
										airVelocity = -100;
									}
								}
							}
							else {
								// Reached only when health is at or below zero: any arc in flight
								// finishes, then the dead countdown runs.
								if(airVelocity != -100) {
									myTransform.localPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + airVelocity * Time.deltaTime, myTransform.localPosition.z);
									myTransform.localPosition = new Vector3(myTransform.localPosition.x + airDirection * Time.deltaTime, myTransform.localPosition.y, myTransform.localPosition.z);
									airVelocity -= 35f * Time.deltaTime;
									if(myTransform.localPosition.y <= -0.015f) {
										myTransform.localPosition = new Vector3(myTransform.localPosition.x, -0.015f, myTransform.localPosition.z);
										airVelocity = -100;
									}
								}
								deathCounter = deathCounter + Time.deltaTime * 1.2f;
								if(deathCounter >= 3) StartCoroutine(resetZombie(0));
							}
						}
					}
				}
			}
		}
	  }
	}

	/// <summary>
	/// With theTimer at 0 there is no yield, so the whole reset runs within the StartCoroutine call
	/// itself.
	/// </summary>
	public IEnumerator resetZombie(float theTimer){
		if(theTimer > 0) yield return new WaitForSeconds(theTimer);
		// The "DeadZombie" tag is set before updateZombieList, so the refreshed list sees the
		// zombie as dead.
		gameObject.tag = "DeadZombie";
		// Moves the zombie to y=-10 and clears every timer and the arc state, so a later re-enable
		// starts fresh.
		myTransform.position = new Vector3(myTransform.position.x, -10, myTransform.position.z);
		myRenderer.material.mainTexture = normalTexture;
		myAnimation.Stop();
		myAnimation.Stop("headshot");
		myAnimation.Stop("ash");
		myAnimation.Stop("decap");
		myAnimation.Stop("splatterdeath");
		deathCounter = 0;
		airVelocity = -100;
		stunTimer = 0;
		zapTimer = 0;
		playerScript.updateZombieList();
		// Disabling the script stops Update; the renderer stays enabled for the next use.
		myScript.enabled = false;
		myRenderer.enabled = true;
	}
	
	/// <summary>
	/// Damage type codes as the code treats them: 1 uses the bullet bonus, 2 explosive, 3 chainsaw,
	/// 4 burn and 5 zap (both sustained), and 11 to 13 are melee types with crit chances.
	/// </summary>
	public void dealDamage (int damage, int damagetype) {
		// The roll is 0 to 99 minus critMod. A crit sets damage to 500, with thresholds of 5, 18
		// and 33. Example: type 12 with critMod 10 crits when the roll is below 28, a 28% chance.
		tempRandom = Random.Range(0,100);
		tempRandom = tempRandom - playerScript.critMod;
		if(damagetype == 11) {
			if(tempRandom < 5) damage = 500;
		}
		if(damagetype == 12) {
			if(tempRandom < 18) damage = 500;
		}
		if(damagetype == 13) {
			if(tempRandom < 33) damage = 500;
		}
		// Bonus multipliers are rounded to whole points; melee types 11 to 13 get none.
		if(damagetype == 2) damage = Mathf.RoundToInt(damage * playerScript.bonusExplosiveDamage);
		if(damagetype == 3) damage = Mathf.RoundToInt(damage * playerScript.bonusChainsawDamage);
		if(damagetype == 4 || damagetype == 5) damage = Mathf.RoundToInt(damage * playerScript.bonusSustainedDamage);
		if(damagetype == 1) damage = Mathf.RoundToInt(damage * playerScript.bonusBulletDamage);
		health -= damage;
		if(health > 0) {
			if(damagetype == 1) {
				// Random.Range with ints excludes the maximum, giving 1 to 4. The chosen ping clip
				// is rewound, so repeated hits restart the flinch.
				tempRandom = Random.Range(1,5);
				myAnimation["ping"+tempRandom].normalizedTime = 0;
				myAnimation.Play("ping"+tempRandom);
			}
			if(damagetype == 2) {
				// Explosion knockback: launch speed 7 to 10, and horizontal speed
				// (|playerDistance| - 2.2) × -player scale x × 3.5. Example: at distance 4.2 with
				// player scale 1, the result is -7. Inside 2.2 units the sign flips.
				airVelocity = Random.Range(7f,10f);
				airDirection = (Mathf.Abs(playerDistance) - 2.2f) * -playerTransform.localScale.x * 3.5f;
			}
			if(damagetype == 3) {
				// The chainsaw reaction restarts only once it is past 80%, so rapid hits don't
				// keep snapping it back to the start.
				if(chainsawedAnim.normalizedTime > 0.8f) chainsawedAnim.normalizedTime = 0;
				myAnimation.Play("chainsawed");
			}
			if(damagetype == 4){
				// Each burn hit refreshes the 0.8 s stun rather than adding to it.
				stunTimer = 0.8f;
				burnAnim.enabled = true;
				myAnimation.Play("burn");
				if(myRenderer.material.mainTexture != burnTexture) myRenderer.material.mainTexture = burnTexture;
			}
			if(damagetype == 5){
				zapTimer = 0.45f;
				zapAnim.enabled = true;
				myAnimation.Play("zap");
				if(myRenderer.material.mainTexture != zapTexture) myRenderer.material.mainTexture = zapTexture;
			}
			if(damagetype == 11) {
				playerScript.meleeHitSound.Play();
				tempRandom = Random.Range(1,5);
				myAnimation["ping"+tempRandom].normalizedTime = 0;
				myAnimation.Play("ping"+tempRandom);
				// Melee knockback pushes along the facing sign, which points away from the player:
				// 6 to 6.9 units per second sideways with a small hop.
				airVelocity = Random.Range(3f,4f);
				airDirection = myTransform.localScale.x * 3 * Random.Range(2,2.3f);
				playerScript.meleeSplat(myTransform.position + new Vector3(0,0.9f,0),0);
			}
			if(damagetype == 12) {
				playerScript.meleeHitSound.Play();
				tempRandom = Random.Range(1,5);
				myAnimation["ping"+tempRandom].normalizedTime = 0;
				myAnimation.Play("ping"+tempRandom);
				airVelocity = Random.Range(4.2f,5);
				airDirection = myTransform.localScale.x * 3 * Random.Range(2.1f,2.4f);
				playerScript.meleeSplat(myTransform.position + new Vector3(0,0.9f,0),0);
			}
			if(damagetype == 13) {
				playerScript.swordHitSound.Play();
				tempRandom = Random.Range(1,5);
				myAnimation["ping"+tempRandom].normalizedTime = 0;
				myAnimation.Play("ping"+tempRandom);
				airVelocity = Random.Range(4.2f,5);
				airDirection = myTransform.localScale.x * 3 * Random.Range(2.1f,2.4f);
				playerScript.meleeSplat(myTransform.position + new Vector3(0,0.9f,0),0);
			}
		}
		else {
			zapTimer = 0;
			stunTimer = 0;
			// While driving, the cashValue field itself is cut to 65%, truncated toward zero.
			// Example: 10 becomes 6.
			if(playerScript.driving == true) cashValue = (int)(cashValue * 0.65f);
			playerScript.cash += Mathf.RoundToInt(cashValue * playerScript.bonusCash);
			playerScript.cashDisplay();
			// The kill count stops at 9999.
			if(playerScript.zombiesKilled < 9999) playerScript.zombiesKilled += 1;
			if(damagetype == 1) {
				tempRandom = Random.Range(0,3);
				playerScript.zombieHeadshot(myTransform.position + new Vector3(0,1.2f,0),0);
				myRenderer.material.mainTexture = decapTexture;
				myAnimation.Play("headshot");
			}
			if(damagetype == 2) {
				playerScript.goreBomb(myTransform.position + new Vector3(0,0.6f,0),(Mathf.Abs(playerDistance) - 2.7f) * -playerTransform.localScale.x * 5);
				playerScript.splatSound.pitch = Random.Range(0.8f,1.2f);
				playerScript.splatSound.Play();
				// On foot the zombie vanishes at once; while driving, the splatter clip gets 0.1 s
				// before the reset.
				if(playerScript.driving == false) StartCoroutine(resetZombie(0));
				else {
					myAnimation.Play("splatterdeath");
					StartCoroutine(resetZombie(0.1f));
				}
			}
			if(damagetype == 3) {
				// The chainsaw kill is a 50/50 choice between a splatter and a decapitation.
				if(Random.Range(0,2) == 0) {
					playerScript.chainsawDeath(myTransform.position + new Vector3(0,0.6f,0),myTransform.localScale.x * 3.3f);
					playerScript.splatSound.pitch = Random.Range(0.8f,1.2f);
					playerScript.splatSound.Play();
					myAnimation.Play("splatterdeath");
					StartCoroutine(resetZombie(0.1f));
				}
				else {
					myAnimation.Play("decap");	
					StartCoroutine (delayedTextureSwap());
					playerScript.decapSound.Play();
				}
			}
			if(damagetype == 4 || damagetype == 5) {
				myAnimation.Play("ash");
				if(damagetype == 4) myRenderer.material.mainTexture = ashTexture;
				else myRenderer.material.mainTexture = blueAshTexture;
				playerScript.flamerBurstSound.pitch = Random.Range(0.6f, 0.8f);
				playerScript.flamerBurstSound.Play();
			}
			if(damagetype == 11 || damagetype == 12) {
				playerScript.zombieHeadshot(myTransform.position + new Vector3(0,1.2f,0),0);
				myRenderer.material.mainTexture = decapTexture;
				myAnimation.Play("headshot");
			}
			if(damagetype == 13) {
				myAnimation.Play("decap");	
				StartCoroutine (delayedTextureSwap());
				playerScript.decapSound.Play();
			}
			// The zombie is tagged dead right away, but the script stays enabled, so Update's dead
			// countdown still runs unless a reset was already started above.
			gameObject.tag = "DeadZombie";
			playerScript.updateZombieList();
		}
	}
	
	/// <summary>
	/// Waits 0.44 s into the decap clip, then switches to the decap texture and spawns a head
	/// effect 1.4 units along the facing sign.
	/// </summary>
	public IEnumerator delayedTextureSwap() {
		yield return new WaitForSeconds( 0.44f );
		playerScript.splatSound.pitch = Random.Range(0.8f,1.2f);
		playerScript.splatSound.Play();
		myRenderer.material.mainTexture = decapTexture;
		playerScript.zombieHeadshot(myTransform.position + new Vector3(myTransform.localScale.x*1.4f, 0.2f, 0),0);
	}
	
	/// <summary>
	/// Restores the normal texture on request, outside the reset path.
	/// </summary>
	public void textureInit () {
		myRenderer.material.mainTexture = normalTexture;
	}
}
