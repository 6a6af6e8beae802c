/*
 * Each frame, touches (or editor fake touches) are turned into raycasts against on-screen controls
 * and world objects, and the hits become button state fields on the player. Update then drives the
 * house and vehicle entry sequence, pause, store purchases, sounds and visual effects from those
 * fields. Button fields use 0 for up, 1 for newly pressed and 2 for pressed but already acted on.
 * Each has a matching Reset flag that is set to 1 at the start of the frame, cleared by any touch
 * that hits the control, and zeroes the button if still 1 after the touch loops. leakyCode reads
 * the same fields to move, fire, melee and spawn zombies.
 */
using UnityEngine;
using System.Collections;

public partial class Playercontrol : MonoBehaviour {

	public virtual void Update (){

		HUDadjust();

		animateCar();

		// In the editor fakeTouches runs first; the touch loops below then skip Input.GetTouch and
		// raycast whatever inputRay already holds.
		if(Application.platform == RuntimePlatform.WindowsEditor){
			fakeTouches();
		}


		int fingerCount;
		int touch1;
		Touch fakeTouch;
		Transform triggerCheck = null;

		if (gameActive){

		if(!demoMode){
			// Every frame starts with all controls released and their graphics moved to the raised
			// positions; touches that still hit a control press it again below, pressed positions
			// being -0.07 and 0.
			rightButton = 0;
			rightButtonGraphic.localPosition = new Vector3(rightButtonGraphic.localPosition.x, -4.37f, rightButtonGraphic.localPosition.z);
			redButtonGraphic.localPosition = new Vector3(redButtonGraphic.localPosition.x, -3, redButtonGraphic.localPosition.z);
			leftButton = 0;
			leftButtonGraphic.localPosition = new Vector3(leftButtonGraphic.localPosition.x, -4.37f, leftButtonGraphic.localPosition.z);
			greenButtonGraphic.localPosition = new Vector3(greenButtonGraphic.localPosition.x, -3, greenButtonGraphic.localPosition.z);
			// A value of 2 is kept so a held button that already fired or swapped is not re-armed;
			// it only drops to 0 at the reset block below, once no touch hits it.
			if(fireButton != 2) fireButton = 0;
			if(weaponButton != 2) weaponButton = 0;
			fireButtonReset = 1;
			meleeButtonReset = 1;
			weaponButtonReset = 1;
			doorButtonReset = 1;
			storeButtonReset = 1;

			// Paused frames set Time.timeScale to 0, so Time.deltaTime is 0 and houseTimer,
			// fireCooldown and the lerps here stand still.
			if(fakeTouchCount != 0) fingerCount = fakeTouchCount; else fingerCount = Input.touchCount;
			if(indoors && !paused){
				// houseTimer is set to 0 on entry; the checks below fire in order and then jump it
				// to 5 so that each step runs once.
				houseTimer += Time.deltaTime*1.0f;

				if(houseTimer <= 0.33f){
					// Lerp clamps its factor to 1, so early frames snap to the door: at houseTimer
					// 0.1 and deltaTime 0.016, 10*14*0.016 = 2.24. At 0.33 the factor is about
					// 3.03*14*0.016 = 0.68.
					myTransform.position = Vector3.Lerp(myTransform.position, door.position, (1/houseTimer) * 14.0f * Time.deltaTime);	
					myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 0);
				}else if(houseTimer >= 0.33f){
					// After a third of a second the player is hidden; for vehicles the door
					// object's "enter" clip and the engine sound start here.
					myRenderer.enabled = false;
					bandana.enabled = false;
					clownHair.enabled = false;
					goredana.enabled = false;

					myAnimation.Play("idle"+animset);
					enterAnim.enabled = false;

					if(driving && houseTimer < 5.0f){
						doorAnim.Play("enter");
						if(!engineStartSound.isPlaying) engineStartSound.Play();
					}
				}

				if(houseTimer >= 0.7f && houseTimer < 5.0f && !heliTakeoffSound.isPlaying && helicopter && driving) heliTakeoffSound.Play();

				// On foot the house is looted at 1.4 s; setting houseTimer to 5 closes every "< 5"
				// window, so the texture swap and lootHouse happen once.
				if(houseTimer >= 1.4f && houseTimer < 5f && !driving){
					houseTimer = 5;
					houseScriptTemp = (HouseScript)doorAnim.gameObject.GetComponent(typeof(HouseScript));
					doorAnim.gameObject.transform.Find("houseGeo").renderer.material.mainTexture = houseScriptTemp.altTexture;
					lootHouse(houseScriptTemp);
				}else if(houseTimer >= 1.2f && houseTimer < 5f && driving){
					houseTimer = 5;
					if(!helicopter) peelOffSound.Play();
					gas = 6.5f;
					spawnCooldown = Random.Range(0.22f, 0.5f);
					doorAnim.CrossFade("drive", 0.15f);
				}

				cameraAnimation();
			

			touch1 = 0; 
			for (touch1 =  0; touch1 < fingerCount; touch1++) {


				if(Application.platform != RuntimePlatform.WindowsEditor){
					fakeTouch = Input.GetTouch(touch1);
 		    		inputRay = cameraCamera.ScreenPointToRay(fakeTouch.position);
				}


		    	if (Physics.Raycast (inputRay, out inputHit, 100, controlMask)) {
			   	
				     if(inputHit.transform) triggerCheck = inputHit.transform;
			    	
			       	if(triggerCheck && triggerCheck.name  == "pauseButton"){
					audio.volume = 0;
					Time.timeScale = 0;

					paused = true;
					pauseButton = 1;
					pauseText.localPosition = new Vector3(pauseText.localPosition.x, 0.25f, pauseText.localPosition.z);
					pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, 0, pauseFader.localPosition.z);
					}else if(triggerCheck && triggerCheck.name  == "weaponmarker"){
						if(weaponButton != 2) weaponButton = 1;
						weaponButtonReset = 0;
					}else if(doorButton == 0){
						doorButton = 1;
						doorButtonReset = 0;
						indoors = false;
						myAnimation.Stop("fire"+animset);
						if(!driving){
							doorAnim["door"].normalizedTime = 0;
							doorAnim.Play("door");
							door1Sound.Play();

							// A survivor is generated at most once per flagged house, and only if
							// the AI script is not already enabled.
							if(spawnSurvivor && !AIScript.enabled){
								AIScript.generateAI();
								spawnSurvivor = false;
							}
						}else if(driving)doorAnim.CrossFade("idle", 1f);
						driving = false;
						myRenderer.enabled = true;
						switchSkin(playerSkin);
						myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
						enterAnim.enabled = true;
						enterAnim.normalizedTime = 0;
						myAnimation.Play("enter"+animset);
					}else if(doorButton == 1){
						doorButtonReset = 0;
					}
				}
			}
			}else if(health > 0 && !autoPilot && !indoors && !paused){

				cameraAnimation();

				touch1 = 0; 
				for (touch1 =  0; touch1 < fingerCount; touch1++) {
					
					
					if(Application.platform != RuntimePlatform.WindowsEditor){
						fakeTouch = Input.GetTouch(touch1);
 		    			inputRay = cameraCamera.ScreenPointToRay(fakeTouch.position);		
					}

		    		if (Physics.Raycast (inputRay, out inputHit, 100, controlMask)) {
			   	
				     	if(inputHit.transform) triggerCheck = inputHit.transform;
			    	
			       		if(triggerCheck && triggerCheck.name  == "pauseButton"){
							audio.volume = 0;
							Time.timeScale = 0;

							paused = true;
							pauseButton = 1;
							pauseText.localPosition = new Vector3(pauseText.localPosition.x, 0.25f, pauseText.localPosition.z);
							pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, 0, pauseFader.localPosition.z);
						}else

						if(triggerCheck && triggerCheck.name  == "rightButton2"){
							rightButton = 1;
							rightButtonGraphic.localPosition = new Vector3(rightButtonGraphic.localPosition.x, -0.07f, rightButtonGraphic.localPosition.z);
						}else

						if(triggerCheck && triggerCheck.name  == "leftButton2"){
							leftButton = 1;
							leftButtonGraphic.localPosition = new Vector3(leftButtonGraphic.localPosition.x, -0.07f, leftButtonGraphic.localPosition.z);
						}else

						if(triggerCheck && triggerCheck.name  == "weaponmarker"){
							if(weaponButton != 2) weaponButton = 1;
							weaponButtonReset = 0;
						}else

						if(triggerCheck && triggerCheck.name == "House1(Clone)" || triggerCheck && triggerCheck.name == "House2(Clone)" || triggerCheck && triggerCheck.name == "House3(Clone)" || triggerCheck && triggerCheck.name == "House4(Clone)"){
								var closeDoor = triggerCheck.Find("DoorMarker");
							
							if(doorButton == 0 && exitSequence == 0 && !(Vector3.Distance(myTransform.position,closeDoor.position) >= 1.5f)){
								// An active melee is cancelled first: meleeing is held true during
								// weaponSwap with silentMode 1, then cleared.
								meleeing = true;
								myAnimation.Stop("melee");
								meleeWeaponRenderer.enabled = false;
							
								silentMode = 1;
								weaponSwap(weapon);
								meleeing = false;
									door = closeDoor;

									doorAnim = triggerCheck.gameObject.animation;

									doorAnim["door"].normalizedTime = 0;
									doorAnim.Play("door");
									indoors = true;
									door1Sound.Play();
							
							
							houseTimer = 0;

							myAnimation.Play("enter"+animset);
							// The player faces the door: a door at larger x gives a localScale.x
							// of -1.
							if(door.position.x > myTransform.position.x){

								myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
							}else{
								myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
							}
						}

							// doorButton is set even when out of range, so holding a touch on a
							// house and walking into range does not enter; a new tap is needed.
							doorButton = 1;
							doorButtonReset = 0;
					}else if(triggerCheck && triggerCheck.name == "Ambulance(Clone)" || triggerCheck && triggerCheck.name == "Helicopter(Clone)" || triggerCheck && triggerCheck.name == "snowPlow(Clone)" || triggerCheck && triggerCheck.name == "sportsCar(Clone)"){
								// Vehicles use the distance to their own transform, 1.8 units, and
								// every vehicle drives from masterHouseList[6] as the door and
								// animation.
								if(doorButton == 0 && exitSequence == 0 && !(Vector3.Distance(myTransform.position,triggerCheck.position) >= 1.8f)){
								meleeing = true;
								myAnimation.Stop("melee");
								meleeWeaponRenderer.enabled = false;
							
								silentMode = 1;
								weaponSwap(weapon);
								meleeing = false;
								door = masterHouseList[6];

								doorAnim = masterHouseList[6].gameObject.animation;
							
							indoors = true;
							driving = true;
							houseTimer = 0;


							myAnimation.Play("enter"+animset);
							myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
							carDoorSound.Play();
						}
							doorButton = 1;
							doorButtonReset = 0;
					}else if(triggerCheck && triggerCheck.name == "greenButton1"){
							
							if(meleeButton != 2) meleeButton = 1;
							meleeButtonReset = 0;
							greenButtonGraphic.localPosition = new Vector3(greenButtonGraphic.localPosition.x, 0, greenButtonGraphic.localPosition.z);
					}else if(triggerCheck && triggerCheck.name == "redButton1"){
							
							if(fireButton != 2) fireButton = 1;
							fireButtonReset = 0;
							redButtonGraphic.localPosition = new Vector3(redButtonGraphic.localPosition.x, 0, redButtonGraphic.localPosition.z);
					}else if(exitSequence > 0 && triggerCheck){
							
							if(storeButton == 0) buyStuff(triggerCheck);
							storeButton = 1;
							storeButtonReset = 0;
					}
				}
				}
// Chainsawing slows the player to 0.3 of run speed and pingAnim playing slows it to 0.5;
// chainsawingSomething clears once fireCooldown reaches 0.
if(chainsawingSomething) playerSpeedMod = 0.3f; else if(pingAnim.enabled) playerSpeedMod = 0.5f; else playerSpeedMod = 1f;
if(fireCooldown <= 0)chainsawingSomething = false;
			}else if(paused){

				touch1 = 0; 
				for (touch1 =  0; touch1 < fingerCount; touch1++) {
					if(Application.platform != RuntimePlatform.WindowsEditor){
						fakeTouch = Input.GetTouch(touch1);
 		    			inputRay = cameraCamera.ScreenPointToRay(fakeTouch.position);
					}

		    		// Pause menu items are hit-tested with pauseMask, not controlMask.
		    		if (Physics.Raycast (inputRay, out inputHit, 100, pauseMask)) {
			   	
				     	if(inputHit.transform) triggerCheck = inputHit.transform;
			    	
			       		if(triggerCheck && triggerCheck.name == "resume"){
							audio.volume = 0.8f;
							Time.timeScale = 1.0f;
							paused = false;
							pauseText.localPosition = new Vector3(pauseText.localPosition.x, -10f, pauseText.localPosition.z);
							pauseFader.localPosition = new Vector3(pauseFader.localPosition.x, -10f, pauseFader.localPosition.z);
							// storeButton and doorButton are marked held, so the touch that
							// resumes cannot also buy or use a door while it stays down.
							storeButton = 1;
							storeButtonReset = 0;
							doorButton = 1;
							doorButtonReset = 0;
						}else if(triggerCheck && triggerCheck.name == "quit"){
							save();
							Application.Quit();
						}
				}
				}
			
			}
			
// When fire is no longer touched, a running flamer or laser loop is stopped and its stop sound
// played; only one of the two is handled per frame.
if(fireButtonReset == 1){
fireButton = 0;
if(flamerLoopSound.isPlaying){
flamerLoopSound.Stop();
flamerStopSound.Play();
}else if(laserLoopSound.isPlaying){
laserLoopSound.Stop();
laserStopSound.Play();
}
}
			
if(meleeButtonReset == 1){
meleeButton = 0;
}
if(weaponButtonReset == 1){
weaponButton = 0;
}

if(doorButtonReset == 1){
 doorButton = 0;
}
if(storeButtonReset == 1){
 storeButton = 0;
}}

// From here on the code runs in demo mode too, since only gameActive is required.
if(autoPilot) autoPilotScript();

animateParticles();
animateLootIcons();
healthBar();

if(oversizedGunIcon){
// The gun icon eases back down to scale 1 at a lerp rate of 9 per second after being enlarged.
if(oversizedGunIcon.localScale.x > 1)oversizedGunIcon.localScale = Vector3.Lerp(oversizedGunIcon.localScale, new Vector3(1,1,1), Time.deltaTime * 9);
}

// A tapped weapon marker swaps once: it becomes 2 and stays so while held. During a melee it stays
// 1 and the swap waits.
if(weaponButton == 1 && !meleeing){
weaponButton = 2;
weaponSwap(0);
}

if(exitSequence > 0){
if(storeAnim1.localScale.x > 1)storeAnim1.localScale = Vector3.Lerp(storeAnim1.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim2.localScale.x > 1)storeAnim2.localScale = Vector3.Lerp(storeAnim2.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim3.localScale.x > 1)storeAnim3.localScale = Vector3.Lerp(storeAnim3.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim4.localScale.x > 1)storeAnim4.localScale = Vector3.Lerp(storeAnim4.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim5.localScale.x > 1)storeAnim5.localScale = Vector3.Lerp(storeAnim5.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim6.localScale.x > 1)storeAnim6.localScale = Vector3.Lerp(storeAnim6.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
if(storeAnim7.localScale.x > 1)storeAnim7.localScale = Vector3.Lerp(storeAnim7.localScale, new Vector3(1,1,1), 9 * Time.deltaTime);
}

// The chainsaw idle loop plays only at sustained tier 1 with weapon 5; it stops when the tier
// changes or the player texture is not sustainedTexture1.
if(sustainedTier == 1 && !chainsawIdleSound.isPlaying){
			if(weapon == 5)chainsawIdleSound.Play();
			}else if(myRenderer.material.mainTexture != sustainedTexture1 && chainsawIdleSound.isPlaying || sustainedTier != 1 && chainsawIdleSound.isPlaying){
			chainsawIdleSound.Stop();
			}

			

if(fireCooldown > 0) fireCooldown -= Time.deltaTime;

// While the tier 3 minigun sound plays, the player texture alternates between the two
// automaticTexture3 frames every frame; once it stops, the first frame is restored.
if(automaticTier == 3 && minigun1Sound.isPlaying && health > 0 && !meleeing){
				if(weapon == 3){
					if(myRenderer.material.mainTexture == automaticTexture3) myRenderer.material.mainTexture = automaticTexture3b;
					else myRenderer.material.mainTexture = automaticTexture3;
				}
				}else if(automaticTier == 3 && myRenderer.material.mainTexture == automaticTexture3b && !meleeing && weapon == 3){
				myRenderer.material.mainTexture = automaticTexture3;
			}
			
			// The laser is parked at y -15 whenever its "laser" animation state is not enabled.
			if(laserRoot.localPosition.y != -15 && !laserAnimation["laser"].enabled){
			    laserRoot.localPosition = new Vector3(laserRoot.localPosition.x, -15, laserRoot.localPosition.z);
			}
			
			
		
			
			// The fireController coroutine is started by name on every active frame.
			StartCoroutine("fireController");

			// The level ends 2 units past levelEnd, toward -x. exitSequence goes from 0 to 1 here, or from 2
			// to 3 on the second pass.
			if(myTransform.position.x <= levelEnd.position.x - 2.0f && exitSequence == 0 && !demoMode){
				autoPilot = true;
				exitSequence = 1;
				levelClearTextRenderer.enabled = true;
				levelClearTextAnimation.Play();
				// Clearing the level while in a vehicle ejects the player before the autopilot
				// takes over.
				if(driving) ejectFromCar();
			}else if(myTransform.position.x <= levelEnd.position.x - 2.0f && exitSequence == 2){
				autoPilot = true;
				exitSequence = 3;
			}
			

			// explosionTimer at -1 means no explosion; any value of 0 or more runs the five-frame
			// animation.
			if(explosionTimer >= 0){
				explosion.localScale = explosion.localScale + new Vector3(1*Time.deltaTime,1*Time.deltaTime,1*Time.deltaTime);
				whiteFlashRenderer.material.color = new Color(whiteFlashRenderer.material.color.r, whiteFlashRenderer.material.color.g, whiteFlashRenderer.material.color.b, Mathf.Lerp(whiteFlashRenderer.material.color.a, 0, 10*Time.deltaTime));
				if(whiteFlashRenderer.material.color.a <= 0.02f){
					whiteFlash.localPosition = new Vector3(whiteFlash.localPosition.x, -10, whiteFlash.localPosition.z);
				}
				// The timer advances by explosionSpeed per second, so with explosionSpeed 10 the
				// first frame, held until 1.2, lasts 0.12 s.
				explosionTimer += explosionSpeed*Time.deltaTime;
				if(explosionRenderer.material.mainTexture == explosionTexture1 && explosionTimer >= 1.2f){
					explosionRenderer.material.mainTexture = explosionTexture2;
					explosionTimer = 0;
				}else if(explosionRenderer.material.mainTexture == explosionTexture2 && explosionTimer >= 1.6f){
					explosionRenderer.material.mainTexture = explosionTexture3;
					explosionTimer = 0;
				}else if(explosionRenderer.material.mainTexture == explosionTexture3 && explosionTimer >= 1.2f){
					explosionRenderer.material.mainTexture = explosionTexture4;
					explosionTimer = 0;
				}else if(explosionRenderer.material.mainTexture == explosionTexture4 && explosionTimer >= 2.4f){
					explosionRenderer.material.mainTexture = explosionTexture5;
					explosionTimer = 0;
				}else if(explosionRenderer.material.mainTexture == explosionTexture5 && explosionTimer >= 2.2f){
					// After the fifth frame the texture returns to the first, the timer goes idle
					// at -1 and the explosion is parked at y -5.
					explosionRenderer.material.mainTexture = explosionTexture1;
					explosionTimer = -1;
					explosion.localPosition = new Vector3(explosion.localPosition.x, -5, explosion.localPosition.z);
				}
				// During the last two frames the explosion fades by 1.6 alpha per second and
				// drifts up one unit per second.
				if(explosionRenderer.material.mainTexture == explosionTexture4 || explosionRenderer.material.mainTexture == explosionTexture5){
					explosionRenderer.material.color = new Color(explosionRenderer.material.color.r, explosionRenderer.material.color.g, explosionRenderer.material.color.b, explosionRenderer.material.color.a - 1.6f*Time.deltaTime);
				explosion.localPosition = new Vector3(explosion.localPosition.x, explosion.localPosition.y + Time.deltaTime, explosion.localPosition.z);
					}
			}
		}
	}

	/// <summary>
	/// Movement and firing run only when not meleeing; the melee, animation fade and spawning steps
	/// below run either way.
	/// </summary>
	public virtual System.Collections.IEnumerator leakyCode (){
		if(!meleeing){
			// The right button moves toward -x, where the level ends, facing scale 1; the left
			// button moves toward +x with scale -1 and clamps x to no less than levelStart.
			if(rightButton == 1 && leftButton == 0){
				myTransform.Translate(-runSpeed*playerSpeedMod*Time.deltaTime,0,0);
				if(myTransform.localScale.x != 1){
					myTransform.localScale = new Vector3(1, myTransform.localScale.y, myTransform.localScale.z);
				}
				myAnimation.CrossFade("run"+animset, 0.15f);
			}else if(leftButton == 1 && rightButton == 0){
				myTransform.Translate(runSpeed*playerSpeedMod*Time.deltaTime,0,0);
				if(myTransform.localScale.x != -1){
					myTransform.localScale = new Vector3(-1, myTransform.localScale.y, myTransform.localScale.z);
				}
				myAnimation.CrossFade("run"+animset, 0.15f);
				if(myTransform.position.x <= levelStart.position.x){
					myTransform.position = new Vector3(levelStart.position.x, myTransform.position.y, myTransform.position.z);
				}
			}else myAnimation.CrossFade("idle"+animset, 0.15f);
			
			
			// Standing fire is used when neither or both direction buttons are held, running fire
			// when exactly one is. Without autofire fireButton becomes 2, giving one shot per tap;
			// with autofire it stays 1 and fires each time fireCooldown reaches 0.
			if((fireButton == 1 && leftButton == 0 && rightButton == 0 && fireCooldown <= 0) || (fireButton == 1 && leftButton == 1 && rightButton == 1 && fireCooldown <= 0)){
					if(!autofire) fireButton = 2;
					fireAnim.normalizedTime = 0;
					fireAnim.weight = 1;
					myAnimation.Play("fire"+animset);
					fireBullet();
				}else if((fireButton == 1 && leftButton == 1 && fireCooldown <= 0) || (fireButton == 1 && rightButton == 1 && fireCooldown <= 0)){
					if(!autofire) fireButton = 2;
					runningfireAnim.normalizedTime = 0;
					runningfireAnim.weight = 1;
					myAnimation.Play("runningfire"+animset);
					fireBullet();
				}
			}
			// A melee starts only when both melee and fire clips are at their start, and never
			// indoors.
			if(meleeButton == 1 && meleeAnim.normalizedTime == 0 && fireAnim.normalizedTime == 0 && !indoors){
				meleeButton = 2;

				meleeing = true;
				myAnimation.Play("melee");
				meleeWeaponRenderer.enabled = true;
				
				if(playerSkin == 5) meleeWeaponRenderer.material.mainTexture = meleeWeapons2;
					else meleeWeaponRenderer.material.mainTexture = meleeWeapons1;
				// meleeTier picks a third of the weapon texture: tier 1 gives offset 0, tier 2
				// 0.3333, tier 3 0.6666.
				var setmeleeTier = meleeTier * 0.3333f - 0.3333f;
				var setmeleeOffset = meleeWeaponRenderer.material.mainTextureOffset;
				meleeWeaponRenderer.material.mainTextureOffset = new Vector2(setmeleeTier, setmeleeOffset.y);
				myRenderer.material.mainTexture = playerMeleeTexture;
				
// The hit is applied after meleeStrikeDelay. meleeing is checked again because other code, such as
// door entry in Update, clears it during the wait.
yield return new WaitForSeconds(meleeStrikeDelay);
			if(meleeing){
				swingSound.pitch = Random.Range(0.87f, 1.17f);
				swingSound.Play();
				for(var i2 = 0; i2 < zombieList.Length; i2++){
				if(zombieList[i2]){
				var rangeCheck2 = myTransform.position.x - zombieList[i2].transform.position.x;
					// Distance is multiplied by facing, so only zombies from 0.4 behind to 1.6
					// ahead are hit; facing scale 1 at x 5, zombies at 4 (1.0) are hit, at 3 (2.0)
					// or 5.5 (-0.5) are not.
					if(rangeCheck2 * myTransform.localScale.x <= -0.4f){
					}else if(rangeCheck2 * myTransform.localScale.x >= 1.6f){
					}else{
					ZombieScript theZombieScript = (ZombieScript)zombieList[i2].GetComponent("ZombieScript");
						// Damage is meleeTier*3-2 plus the bonus, e.g. 1 at tier 1 and 7 at tier
						// 3; the second argument is 10 + meleeTier.
						theZombieScript.dealDamage(meleeTier * 3-2 + bonusMeleeDamage, 10 +meleeTier);
						}
					}
				}
			}
			}
			// Once past half of the clip, the fire animations lose 10 weight per second, fading
			// out in about a tenth of a second.
			if(fireAnim.normalizedTime >= 0.5f) fireAnim.weight -= 10 * Time.deltaTime;
			if(runningfireAnim.normalizedTime >= 0.5f) runningfireAnim.weight -= 10 * Time.deltaTime;
			// When the melee clip finishes at full weight, the current weapon is restored through
			// weaponSwap with silentMode 1 and the melee weapon is hidden.
			if(meleeAnim.normalizedTime >= 1 && meleeAnim.weight == 1){
				silentMode = 1;
				weaponSwap(weapon);
				myAnimation.Stop("melee");
				meleeWeaponRenderer.enabled = false;
				meleeing = false;
			}
			// Zombies spawn only while alive, before the exit sequence and outside demo; in exit
			// stage 2 or demo only the sidewalk keeps extending.
			if(health > 0 && exitSequence == 0 && !demoMode){
			endlessSidewalk();
			spawnZombies();
			spawnZombies2();
			}else if(exitSequence == 2 || demoMode == true){
			endlessSidewalk();
			}
		}
}
