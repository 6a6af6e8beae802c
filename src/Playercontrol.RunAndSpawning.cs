/*
 * Runs the player's scripted walk between levels, the death and menu transitions, and the spawning
 * of zombies from a pool of 20 slots. autoPilotScript is a per-frame state machine driven by
 * introSequence and exitSequence: phase 1 clears the finished level and builds the store, and
 * phase 3 fades, resets positions, generates the next level and hands back to the intro.
 * spawnZombies and spawnZombies2 each count down their own cooldown and fill the pool slot held in
 * nextZombie, one on the negative-x side and one on the positive-x side. Either a zombie walks in,
 * or it emerges from the ground using a ring of four dirt effects. assignZombieValues then scales
 * each zombie to the level and rolls a slow, normal or fast variant.
 */
using System;
using System.Collections;
using UnityEngine;
 

		public partial class Playercontrol : MonoBehaviour
		{
	
		/// <summary>
		/// Called each frame. introSequence is tested first, so the exit phases and demo mode only
		/// run once the intro has finished. While a branch is in its moving stage, it holds
		/// rightButton at 1 until the player's x passes that branch's threshold.
		/// </summary>
		public virtual void autoPilotScript(){
				// The intro ends, and autopilot is released, once x drops to 0.7 or below.
				if (introSequence) {
					if (myTransform.position.x <= 0.7f) {
						autoPilot = false;
						introSequence = false;
					} else {
						rightButton = 1;
					}
				} else if (exitSequence == 1) {
					if (myTransform.position.x > levelEnd.position.x - 2) {
						rightButton = 1;
					} else if (myTransform.position.x <= levelEnd.position.x - 2) {
						// The wiper is switched on once the player is within 2 units of levelEnd.
						// Finishing the level then waits on the wiper's local x reaching 0.
						wiper.gameObject.active = true;
					}
					if (wiper.localPosition.x <= 0) {
						if (masterHouseList[6]) {
							Destroy(masterHouseList[6].gameObject);
						}
						// exitSequence becomes 2, and no branch here handles 2, so the level-clear
						// block below runs only once.
						exitSequence = 2;
						autoPilot = false;
						// The level stops at 99. save() runs after the increment.
						if (level < 99) {
							level++;
						}
						save();
						generateStore();
						levelClearTextRenderer.enabled = false;
						deleteAllZombies();
						// Debris is moved to y = -10, out of view, rather than destroyed.
						GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("Debris");
						for (int i = 0; i < taggedObjects.Length; i++){
							Vector3 debrisPosition = taggedObjects[i].transform.localPosition;
							debrisPosition.y = -10;
							taggedObjects[i].transform.localPosition = debrisPosition;
						}
					}
				} else if (exitSequence == 3) {
						// The fader.active test makes the fade-out start only on the first frame
						// of phase 3 instead of restarting every frame.
						if (!fader.active){
							fader.active = true;
							Fadein faderScript;
							faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
							faderScript.fadeType = "out";
						}
					if (myTransform.position.x > levelEnd.position.x - 2) {
						rightButton = 1;
					} else if (myTransform.position.x <= levelEnd.position.x - 2) {
						// Past the threshold, the whole board is reset: player at x 6.09, camera
						// at x 0, the AI at x 8 if its script is enabled, houses destroyed, and
						// the store moved to y -10.
						save();
						Vector3 playerPosition = myTransform.localPosition;
						playerPosition.x = 6.09f;
						myTransform.localPosition = playerPosition;
						Vector3 cameraPosition = cameraTransform.localPosition;
						cameraPosition.x = 0;
						cameraTransform.localPosition = cameraPosition;
						if (AIScript.enabled){
							Vector3 aiPosition = AITransform.position;
							aiPosition.x = 8;
							AITransform.position = aiPosition;
						}
						GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("House");
						for (int i = 0; i < taggedObjects.Length; i++){
							Destroy(taggedObjects[i]);
						}
						Vector3 storePosition = store.localPosition;
						storePosition.y = -10;
						store.localPosition = storePosition;
						StartCoroutine(levelAnnounce());
						generateLevel();
						// Clearing exitSequence and setting introSequence means the intro branch
						// above takes over on the next frame.
						exitSequence = 0;
						introSequence = true;

						// The fader stays active but is switched to fade in from timer 0,
						// reversing the fade-out started at the top of phase 3.
						Fadein faderScript;
						faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
						faderScript.fadeType = "in";
						faderScript.timer = 0;

						// The left and right spawners get fresh delays (3.5–6 s and 5–7 s), so no
						// zombies appear at the very start of the new level.
						spawnCooldown = UnityEngine.Random.Range(3.5f, 6.0f);
						spawnCooldown2 = UnityEngine.Random.Range(5.0f, 7.0f);
					}
				} else if( demoMode == true){
					if (myTransform.localPosition.x < 0.6f && weapon != 2){
							cameraAnimation();
						}
						if (indoors == true){
							// Over the first 0.33 s indoors, the player is eased toward the door.
							// After that, the player is hidden and set to idle.
							houseTimer = houseTimer + Time.deltaTime;
							if (houseTimer <= 0.33f){
								myTransform.position = Vector3.Lerp(myTransform.position, door.position, 14 * Time.deltaTime);
							} else if (houseTimer >= 0.33f){
								myRenderer.enabled = false;
								myAnimation.Play("idle" + animset);
								enterAnim.enabled = false;
							}
							// When the timer reaches 1.4 s it jumps to 5. The `< 5f` bound then
							// keeps the texture swap and lootHouse from running again.
							if (houseTimer >= 1.4f && houseTimer < 5f){
								houseTimer = 5f;
								HouseScript houseData = (HouseScript)doorAnim.gameObject.GetComponent(typeof(HouseScript));
								doorAnim.gameObject.transform.Find("houseGeo").renderer.material.mainTexture = houseData.altTexture;
								lootHouse(houseData);
							} 
						}
				}
			}
		
		/// <summary>
		/// After a 4 s wait, the level and level-clear texts swap three times at 0.1 s intervals.
		/// Steps 4 to 7 contain no yields, so they run in the same frame as step 3, and the clear
		/// text disappears at once. The level text alone stays on until HideLevelAnnounce turns it
		/// off 3 s later, from roughly 4.3 s to 7.3 s after the start.
		/// </summary>
		public virtual IEnumerator levelAnnounce(){
			yield return new WaitForSeconds(4);
			for (int i = 0; i < 8; i++){ 
				switch(i){
					case 0: { levelClearTextRenderer.enabled = false; levelTextRenderer.enabled = true; break; }
					case 1: { yield return new WaitForSeconds(0.1f); levelTextRenderer.enabled = false; levelClearTextRenderer.enabled = true; break; }
					case 2: { yield return new WaitForSeconds(0.1f); levelClearTextRenderer.enabled = false; levelTextRenderer.enabled = true; break; }
					case 3: { yield return new WaitForSeconds(0.1f); levelTextRenderer.enabled = false; levelClearTextRenderer.enabled = true; break; }
					case 4: { break; }
					case 5: { StartCoroutine(HideLevelAnnounce()); break; }
					case 6: { levelClearTextRenderer.enabled = false; break; }
					case 7: { break; }
				}
			}
		}
		
		public virtual IEnumerator HideLevelAnnounce(){
			yield return new WaitForSeconds(3);
			levelTextRenderer.enabled = false;
		}
		
			/// <summary>
			/// Destroys go after the given delay, measured in scaled time by WaitForSeconds.
			/// </summary>
			public virtual IEnumerator destroyAfterTimer(GameObject go, float seconds){
			yield return new WaitForSeconds(seconds);
			Destroy(go);
		}
		
		/// <summary>
		/// Incoming damage is scaled by damageIntake and rounded. For example, 10 × 0.75 = 7.5,
		/// which rounds to 8. In god mode health is untouched, but the sounds, hit animation and
		/// blood still play, and the death branch still runs if health is already 0 or less.
		/// </summary>
		public virtual void takeDamage(int howMuchDamage){
			if (godMode == false){
				health = health - Mathf.RoundToInt(howMuchDamage*damageIntake);
			} 
			// soundToggler2 alternates between the two punch sources, each played with a slightly
			// random pitch.
			if (soundToggler2 == 0){
				soundToggler2 = 1;
				punchSound1.pitch = UnityEngine.Random.Range(0.9f, 1.10f);
				punchSound1.Play();
			} else {
				punchSound2.pitch = UnityEngine.Random.Range(0.9f, 1.10f);
				punchSound2.Play();
				soundToggler2 = 0;
			}
			if (health > 0){
				pingAnim.normalizedTime = 0;
				myAnimation.Play("ping" + animset);
				// i runs over 1 and 2, so each surviving hit throws two blood sprites. whichBlood
				// cycles through the names blood1 to blood15.
				for (int i = 1; i < 3; i++){
					Transform bloodSprite = shellCasingDepot.Find("blood" + whichBlood);
					bloodSprite.position = myTransform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(0.3f, 1.0f), 0);
					Vector3 bloodAngles = bloodSprite.localEulerAngles;
					bloodAngles.z = UnityEngine.Random.Range(0f, 360f);
					bloodSprite.localEulerAngles = bloodAngles;
					float tempScale = UnityEngine.Random.Range(0.6f, 1.7f);
					bloodSprite.localScale = new Vector3(tempScale, tempScale, tempScale);
					whichBlood++;
					if (whichBlood > 15){
						whichBlood = 1;
					}
					// The five stacks are pushed together so their entries line up for whatever
					// pops them: sprite, x and y speed, spin, and material id.
					shells.Push(bloodSprite);
					shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f));
					shellsY.Push(UnityEngine.Random.Range(6.1f, 12.2f));
					shellsSpin.Push(777);
					shellsMaterial.Push(4);
				}
			} else {
				// At zero lives the saved level is set to 0, and the kill and level records are
				// raised for difficulty 1, 2 or 3 (key suffixes Easy, none, Hard). Otherwise the
				// remaining lives and the weapon are stored, and health is stored as 100.
				lives--;
				if (lives == 0){
					PlayerPrefs.SetInt("level", 0);
					if (difficulty == 2){
						if (PlayerPrefs.GetInt("recordKills") < zombiesKilled){
							PlayerPrefs.SetInt("recordKills",zombiesKilled);
						}
						if (PlayerPrefs.GetInt("recordLevel") < level){
							PlayerPrefs.SetInt("recordLevel",level);
						}
					} else if (difficulty == 3){
						if (PlayerPrefs.GetInt("recordKillsHard") < zombiesKilled){
							PlayerPrefs.SetInt("recordKillsHard",zombiesKilled);
						}
						if (PlayerPrefs.GetInt("recordLevelHard") < level){
							PlayerPrefs.SetInt("recordLevelHard",level);
						}
					} else if (difficulty == 1){
						if (PlayerPrefs.GetInt("recordKillsEasy") < zombiesKilled){
							PlayerPrefs.SetInt("recordKillsEasy",zombiesKilled);
						}
						if (PlayerPrefs.GetInt("recordLevelEasy") < level){
							PlayerPrefs.SetInt("recordLevelEasy",level);
						}
					}
				} else {
					PlayerPrefs.SetInt("lives", lives);
					PlayerPrefs.SetInt("lastWeapon", weapon);
					PlayerPrefs.SetInt("health", 100);
				}
				// The headshot effect is reused for the player, placed 1.5 units above the feet.
				zombieHeadshot(myTransform.position + new Vector3(0, 1.5f, 0), 0);
				myRenderer.material.mainTexture = deadTexture;
				myAnimation["death"].normalizedTime = 0;
				myAnimation.Play("death", PlayMode.StopAll);
				playerDeathSound.Play();
				audio.Stop();
				meleeWeaponRenderer.enabled = false;
				meleeing = false;
				StartCoroutine(createDeathScreen());
			}
		}
		
		/// <summary>
		/// On difficulty 2 both short waits are skipped, so the switch to the menu happens in the
		/// same frame as death. The gameplay fader is left in fade-in mode and switched off, and
		/// the menu fader then runs a fade-in over the menu camera.
		/// </summary>
		public virtual IEnumerator createDeathScreen(){
			Fadein faderScript;
			if (difficulty != 2){
				yield return new WaitForSeconds(0.1f);
			}
			faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
			faderScript.fadeType = "out";
			faderScript.timer = 0;
			fader.active = true;
			if (difficulty != 2){
				yield return new WaitForSeconds(0.01f);
			}
			menuCamera.active = true;
			cameraTransform.gameObject.active = false;
			gameActive = false;
			myListener.enabled = false;
			menuListener.enabled = true;
			faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
			faderScript.fadeType = "in";
			faderScript.timer = 0;
			fader.active = false;
			faderScript = (Fadein)menuFader.GetComponent(typeof(Fadein));
			faderScript.fadeType = "in";
			faderScript.timer = 0;
			menuFader.active = true;
			menuScript.timer = 0;
			GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("House");
			for (int i = 0; i < taggedObjects.Length; i++){
				Destroy(taggedObjects[i]);
			}
			// The weapon is reset to 1 after the houses are cleared.
			weaponSwap(1);
		}
		
		/// <summary>
		/// Does the same menu switch as createDeathScreen, but without the fade-out and without
		/// waiting. It also removes zombies and parks debris.
		/// </summary>
		public virtual void returnToMenu(){
				myTransform.position = new Vector3(6.093491f,0,0);
				cameraTransform.position = new Vector3(0, 0.8321476f, 24.37534f);
				deleteAllZombies();
				GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("Debris");
				for (int i = 0; i < taggedObjects.Length; i++){
					Vector3 debrisPosition = taggedObjects[i].transform.localPosition;
					debrisPosition.y = -10;
					taggedObjects[i].transform.localPosition = debrisPosition;
				}
				taggedObjects = GameObject.FindGameObjectsWithTag("House");
				for (int i = 0; i < taggedObjects.Length; i++){
					Destroy(taggedObjects[i]);
				}
				menuCamera.active = true;
				cameraTransform.gameObject.active = false;
				myListener.enabled = false;
				menuListener.enabled = true;
				Fadein faderScript;
				faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
				faderScript.fadeType = "in";
				faderScript.timer = 0;
				fader.active = false;
				faderScript = (Fadein)menuFader.GetComponent(typeof(Fadein));
				faderScript.fadeType = "in";
				faderScript.timer = 0;
				menuFader.active = true;
				menuScript.timer = 0;
				weaponSwap(1);
				gameActive = false;
			}
			
		/// <summary>
		/// Does the same cleanup as returnToMenu, but stays in play. It broadcasts gameStart to
		/// every component under the object named Scripts, and restarts the music when musicOption
		/// is 1.
		/// </summary>
		public virtual void restartLevel(){
				myTransform.position = new Vector3(6.093491f,0,0);
				cameraTransform.position = new Vector3(0, 0.8321476f, 24.37534f);
				deleteAllZombies();
				GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag("Debris");
				for (int i = 0; i < taggedObjects.Length; i++){
					Vector3 debrisPosition = taggedObjects[i].transform.localPosition;
					debrisPosition.y = -10;
					taggedObjects[i].transform.localPosition = debrisPosition;
				}
				taggedObjects = GameObject.FindGameObjectsWithTag("House");
				for (int i = 0; i < taggedObjects.Length; i++){
					Destroy(taggedObjects[i]);
				}
				Fadein faderScript;
				faderScript = (Fadein)fader.GetComponent(typeof(Fadein));
				faderScript.fadeType = "in";
				faderScript.timer = 0;
				fader.active = true;
				gameActive = false;
				GameObject.Find("Scripts").BroadcastMessage("gameStart");
				if (PlayerPrefs.GetInt("musicOption") == 1) {
					audio.Play();
				}
			}
		
		/// <summary>
		/// nextZombie steps around a ring of 20 slots, so 19 becomes 0. If that slot is in use, the
		/// first free slot from 0 upward is taken, for example slot 3 if slots 0 to 2 are enabled.
		/// Setting i to 20 ends the scan. If every slot is in use, nextZombie stays on an occupied
		/// slot and the spawners skip activation.
		/// </summary>
		public virtual void advanceNextZombie(){
			nextZombie++;
			if (nextZombie == 20) {
				nextZombie = 0;
			}
			if (zombieScripts[nextZombie].enabled) {
				for (int i = 0; i <= 19; i++) {
					if (zombieScripts[i].enabled == false) {
						nextZombie = i;
						i = 20;
					}
				}
			}
		}
			
		/// <summary>
		/// Spawns on the negative-x side (offset -4.5, scale x -1), and only while fewer than 20
		/// zombies are listed. Indoors without driving, the cooldown runs at hidingBonus times
		/// normal speed.
		/// </summary>
		public virtual void spawnZombies(){
				if (zombieList.Length < 20) {
					if (indoors == false && driving == false) {
						spawnCooldown = spawnCooldown - Time.deltaTime;
					} else if (driving == true) {
						spawnCooldown = spawnCooldown - Time.deltaTime;
					} else {
						spawnCooldown = spawnCooldown - Time.deltaTime * hidingBonus;
					}
					if (spawnCooldown <= 0){
						// && binds tighter than ||. On foot, a walker comes when a roll in 0..1 is
						// above undergroundZombies. When driving, a walker comes only when a roll
						// in 0..1.5 is at or below undergroundZombies. With undergroundZombies =
						// 0.3, that gives 70% walkers on foot and 20% when driving.
						if ((UnityEngine.Random.Range(0.0f, 1.0f) <= undergroundZombies) == false && driving == false || (UnityEngine.Random.Range(0.0f, 1.5f) <= undergroundZombies) == true && driving == true){
							if (!zombieScripts[nextZombie].enabled){
								zombieScripts[nextZombie].enabled = true;
								zombiePen[nextZombie].position = myTransform.position + new Vector3(-4.5f,-0.015f,0.17f);
								Vector3 penScale = zombiePen[nextZombie].localScale;
								penScale.x = -1;
								zombiePen[nextZombie].localScale = penScale;
								zombieScripts[nextZombie].underground = false;
								zombieAnims[nextZombie].Play("walk");
								zombieObjects[nextZombie].tag = "Zombie";
								assignZombieValues(nextZombie);
								// base = maxSpawnDelay − level × spawnRateIncreasePerLevel,
								// clamped to [minSpawnDelay, maxSpawnDelay × (1 +
								// spawnRateRandomRange)]. A random amount between −base ×
								// spawnRateRandomRange and 0 is added, and the result is clamped
								// to [min, max]. For example, max 4, min 1, rate 0.1, range 0.25
								// at level 10 gives base 3 and a delay of 2.25–3 s.
								spawnCooldown = Mathf.Clamp(Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange) + UnityEngine.Random.Range(-Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange)*spawnRateRandomRange, 0), minSpawnDelay, maxSpawnDelay);
								if (driving == true){
									spawnCooldown = UnityEngine.Random.Range(0.22f, 0.5f);
								}
							}
							// The index advances even when the slot was busy. In that case the
							// cooldown stays at or below 0, so the spawn is retried next frame on
							// the new slot.
							advanceNextZombie();
							updateZombieList();
						} else {
							if (!zombieScripts[nextZombie].enabled){
								zombieScripts[nextZombie].enabled = true;
								if (driving == false){
									// Underground zombies appear between
									// minimumUndergroundDistance and 3.5 units away on foot, and
									// 5.2–7.2 units away when driving.
									zombiePen[nextZombie].position = myTransform.position + new Vector3(UnityEngine.Random.Range(minimumUndergroundDistance, 3.5f)*-1,-0.015f,0.17f);
								} else {
									zombiePen[nextZombie].position = myTransform.position + new Vector3(UnityEngine.Random.Range(5.2f, 7.2f)*-1,-0.015f,0.17f);
								}
								Vector3 penScale = zombiePen[nextZombie].localScale;
								penScale.x = -1;
								zombiePen[nextZombie].localScale = penScale;
								// The emerge clip is rewound to 0 so that a reused slot replays it
								// from the start.
								zombieAnims[nextZombie]["emerge"].normalizedTime = 0;
								zombieAnims[nextZombie].Play("walk");
								zombieAnims[nextZombie].Play("emerge");
								zombieScripts[nextZombie].underground = true;
								zombieObjects[nextZombie].tag = "Zombie";
								// Dirt effects use a ring of slots 0–3. Each one is parked again
								// by hideDirt 3 s later.
								dirtList[whichDirt].position = zombiePen[nextZombie].position + new Vector3(0, 0, 0.07f);
								dirtAnimList[whichDirt].Play();
								StartCoroutine(hideDirt(whichDirt));
								whichDirt++;
								if (whichDirt > 3){
									whichDirt = 0;
								}
								emergeSound.pitch = UnityEngine.Random.Range(0.9f, 1.20f);
								emergeSound.Play();
								assignZombieValues(nextZombie);
								spawnCooldown = Mathf.Clamp(Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange) + UnityEngine.Random.Range(-Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange)*spawnRateRandomRange, 0), minSpawnDelay, maxSpawnDelay);
								if (driving == true){
									spawnCooldown = UnityEngine.Random.Range(0.22f, 0.5f);
								}
							}
							advanceNextZombie();
							updateZombieList();
						}
					}
				}
			}
		
		/// <summary>
		/// Speed = (minSpeed + level × speedIncreasePerLevel) times a random factor in [1 −
		/// speedRandomRange, 1 + speedRandomRange]. The walk clip plays at moveSpeed / 0.8, so a
		/// speed of 0.8 plays at normal rate. Cash uses a base clamped to 1–40 plus a rounded
		/// random ± base × valueRandomRange; for example, base 10 with range 0.2 gives 8–12. Health
		/// follows the same pattern without the clamp.
		/// </summary>
		public virtual void assignZombieValues(int theZombie){
			zombieScripts[theZombie].moveSpeed = (minSpeed + (level * speedIncreasePerLevel)) * UnityEngine.Random.Range(1.0f - speedRandomRange, 1.0f + speedRandomRange);
			zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed/0.8f;
			zombieScripts[theZombie].cashValue = Mathf.Clamp(minValue + (level * valueIncreasePerLevel), 1, 40) + Mathf.RoundToInt(UnityEngine.Random.Range((0 - Mathf.Clamp(minValue + (level * valueIncreasePerLevel), 1, 40)) * valueRandomRange, Mathf.Clamp(minValue + (level * valueIncreasePerLevel), 1, 40) * valueRandomRange));
			zombieScripts[theZombie].health =  (int)(minHealth + (level * healthIncreasePerLevel) + Mathf.RoundToInt(UnityEngine.Random.Range(0 - (minHealth + (level * healthIncreasePerLevel))*healthRandomRange, (minHealth + (level * healthIncreasePerLevel))*healthRandomRange)));
			zombieScripts[theZombie].attackPower = minAttack + Mathf.RoundToInt(level * attackIncreasePerLevel);
			
			// The roll is an integer from 0 to 100. The tables are indexed by level / 5 clamped to
			// 0–4, so levels 20 and up share the last entry. With bounds of 10 and 90, rolls 0–9
			// give a slow zombie, 91–100 a fast one, and the rest normal.
			zombieTypeRoll = UnityEngine.Random.Range(0, 101);
			zombieTypeHighBound = fastZombieTable[Mathf.Clamp((int)(level/5), 0, 4)];
			zombieTypeLowBound = slowZombieTable[Mathf.Clamp((int)(level/5), 0, 4)];
			if (zombieTypeRoll < zombieTypeLowBound) {
				// A slow zombie has four times the attack, health and cash and 0.4 times the
				// speed. The walk clip speed is recomputed from the new speed.
				zombieScripts[theZombie].attackPower = zombieScripts[theZombie].attackPower*4;
				zombieScripts[theZombie].health = zombieScripts[theZombie].health*4;
				zombieScripts[theZombie].moveSpeed = zombieScripts[theZombie].moveSpeed*0.4f;
				zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed/0.8f;
				zombieScripts[theZombie].cashValue = zombieScripts[theZombie].cashValue*4;
				zombieScripts[theZombie].normalTexture = zombieTextureSlow1;
				zombieScripts[theZombie].decapTexture = zombieTextureSlow2;
				zombieScripts[theZombie].textureInit();
			} else if (zombieTypeRoll > zombieTypeHighBound) {
				// A fast zombie has 0.3 times the health and 1.6 times the cash, both truncated,
				// and three times the speed.
				zombieScripts[theZombie].health = (int)(zombieScripts[theZombie].health*0.3f);
				zombieScripts[theZombie].moveSpeed = zombieScripts[theZombie].moveSpeed*3;
				zombieAnims[theZombie]["walk"].speed = zombieScripts[theZombie].moveSpeed/0.8f;
				zombieScripts[theZombie].cashValue = (int)(zombieScripts[theZombie].cashValue*1.6f);
				zombieScripts[theZombie].normalTexture = zombieTextureFast1;
				zombieScripts[theZombie].decapTexture = zombieTextureFast2;
				zombieScripts[theZombie].textureInit();
			} else {
				zombieScripts[theZombie].normalTexture = zombieTextureNormal1;
				zombieScripts[theZombie].decapTexture = zombieTextureNormal2;
				zombieScripts[theZombie].textureInit();
			}
		}
			
		/// <summary>
		/// Mirrors spawnZombies on the positive-x side (offset +4.5, scale x 1), with these
		/// differences. Indoors while driving, the cooldown does not fall at all. The underground
		/// roll ignores driving. There is no short delay while driving. The delay is multiplied by
		/// rightLeftBias before the final clamp.
		/// </summary>
		public virtual void spawnZombies2(){
				if (zombieList.Length < 20) {
					if (indoors == false) {
						spawnCooldown2 = spawnCooldown2 - Time.deltaTime;
					} else {
						if (driving == false){
							spawnCooldown2 = spawnCooldown2 - Time.deltaTime * hidingBonus;
						}
					}
					if (spawnCooldown2 <= 0){
						// Reads as (roll <= undergroundZombies) == false, because <= binds tighter
						// than ==.
						if (UnityEngine.Random.Range(0.0f, 1.0f) <= undergroundZombies == false){
							if (!zombieScripts[nextZombie].enabled){
								zombieScripts[nextZombie].enabled = true;
								zombiePen[nextZombie].position = myTransform.position + new Vector3(4.5f,-0.015f,0.17f);
								Vector3 penScale = zombiePen[nextZombie].localScale;
								penScale.x = 1;
								zombiePen[nextZombie].localScale = penScale;
								zombieScripts[nextZombie].underground = false;
								zombieAnims[nextZombie].Play("walk");
								zombieObjects[nextZombie].tag = "Zombie";
								assignZombieValues(nextZombie);
								spawnCooldown2 = Mathf.Clamp((Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange) + UnityEngine.Random.Range(-Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange)*spawnRateRandomRange, 0)) * rightLeftBias, minSpawnDelay, maxSpawnDelay);
							}
							advanceNextZombie();
							updateZombieList();
						} else {
							if (!zombieScripts[nextZombie].enabled){
								zombieScripts[nextZombie].enabled = true;
								zombiePen[nextZombie].position = myTransform.position + new Vector3(UnityEngine.Random.Range(minimumUndergroundDistance, 3.5f)*1,-0.015f,0.17f);
								Vector3 penScale = zombiePen[nextZombie].localScale;
								penScale.x = 1;
								zombiePen[nextZombie].localScale = penScale;
								zombieAnims[nextZombie]["emerge"].normalizedTime = 0;
								zombieAnims[nextZombie].Play("walk");
								zombieAnims[nextZombie].Play("emerge");
								zombieScripts[nextZombie].underground = true;
								zombieObjects[nextZombie].tag = "Zombie";
								dirtList[whichDirt].position = zombiePen[nextZombie].position + new Vector3(0, 0, 0.07f);
								dirtAnimList[whichDirt].Play();
								StartCoroutine(hideDirt(whichDirt));
								whichDirt++;
								if (whichDirt > 3){
									whichDirt = 0;
								}
								emergeSound.pitch = UnityEngine.Random.Range(0.9f, 1.20f);
								emergeSound.Play();
								assignZombieValues(nextZombie);
								spawnCooldown2 = Mathf.Clamp((Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange) + UnityEngine.Random.Range(-Mathf.Clamp(maxSpawnDelay - (level * spawnRateIncreasePerLevel), minSpawnDelay, maxSpawnDelay + maxSpawnDelay*spawnRateRandomRange)*spawnRateRandomRange, 0)) * rightLeftBias, minSpawnDelay, maxSpawnDelay);
							}
							advanceNextZombie();
							updateZombieList();
						}
					}
				}
			}
		
		/// <summary>
		/// Moves the dirt effect back to y -10 after its 3 s animation window.
		/// </summary>
		public virtual IEnumerator hideDirt(int theDirt){
				yield return new WaitForSeconds(3.0f);
				Vector3 dirtPosition = dirtList[theDirt].localPosition;
				dirtPosition.y = -10;
				dirtList[theDirt].localPosition = dirtPosition;
			}
	}
