/*
 * Drives the player's heads-up display and a few one-shot events: it scatters pooled gore pieces
 * on a chainsaw kill, redraws health, cash and ammo from sprites, switches weapons and applies a
 * house's loot. Cash and ammo are drawn by parking the previous digit sprites and moving one
 * sprite per digit onto named marker transforms, and each redraw runs only when the shown value
 * differs from the stored one. weaponSwap and lootHouse change ammo, cash or weapon and then call
 * ammoDisplay or cashDisplay so the HUD follows at once. lootHouse spawns a single loot icon that
 * animateLootIcons then raises, shrinks and destroys.
 */
using UnityEngine;

public partial class Playercontrol:MonoBehaviour {

/// <summary>
/// Reuses pooled children of shellCasingDepot instead of creating objects: one brain, one eyeball,
/// two spleens, three blood, two organ and one limb piece, ten in all. Each piece is jittered up to
/// 0.2 in x and 0.4 in y around whatPosition, given a random z rotation and uniform scale, and gets
/// exactly one push onto each of shells, shellsX, shellsY, shellsSpin and shellsMaterial, so the
/// five stacks stay in step. whatDirection is added to every shellsX value.
/// </summary>
public virtual void chainsawDeath(Vector3 whatPosition,float whatDirection) {
	Transform tempShell;
	Vector3 angles;
	
	// The depot must hold children named brains1 to brains5; Transform.Find returns null for a
	// missing name and the next line would then throw.
	tempShell = shellCasingDepot.Find("brains"+whichBrain);
	tempShell.position=whatPosition+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
	angles = tempShell.localEulerAngles;
	angles.z = Random.Range(0f,360f);
	tempShell.localEulerAngles = angles;
	float scaleMultiplier = Random.Range(1.3f,1.4f);
	tempShell.localScale = new Vector3(
		scaleMultiplier, 
		scaleMultiplier, 
		scaleMultiplier
	);
	// The counter cycles 1 to 5: after brains5 is used it becomes 6 and resets to 1, so a sixth
	// kill moves brains1 again even if it is still in flight.
	whichBrain+=1;
	if (whichBrain>5) {
		whichBrain=1;
	}
	shells.Push(tempShell);
	shellsX.Push(Random.Range(-2.2f,2.2f)+whatDirection);
	shellsY.Push(Random.Range(1.1f,8.2f));
	shellsSpin.Push(Random.Range(-3.2f,3.3f));
	shellsMaterial.Push(2);
	
	tempShell = shellCasingDepot.Find("eyeball"+whichEyeball);
	tempShell.position=whatPosition+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
	angles = tempShell.localEulerAngles;
	angles.z = Random.Range(0f,360f);
	tempShell.localEulerAngles = angles;
	scaleMultiplier = Random.Range(1.7f,1.7f);
	tempShell.localScale = new Vector3(
		scaleMultiplier, 
		scaleMultiplier, 
		scaleMultiplier
	);
	whichEyeball+=1;
	if (whichEyeball>5) {
		whichEyeball=1;
	}
	shells.Push(tempShell);
	shellsX.Push(Random.Range(-4.2f,4.2f)+whatDirection);
	shellsY.Push(Random.Range(1.1f,8.2f));
	shellsSpin.Push(Random.Range(-3.2f,-1.3f));
	shellsMaterial.Push(2);
	
	tempShell = shellCasingDepot.Find("spleen"+whichSpleen);
	tempShell.position=whatPosition+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
	angles = tempShell.localEulerAngles;
	angles.z = Random.Range(0f,360f);
	tempShell.localEulerAngles = angles;
	scaleMultiplier = Random.Range(1.1f,1.5f);
	tempShell.localScale = new Vector3(
		scaleMultiplier, 
		scaleMultiplier, 
		scaleMultiplier
	);
	whichSpleen+=1;
	if (whichSpleen>5) {
		whichSpleen=1;
	}
	shells.Push(tempShell);
	shellsX.Push(Random.Range(0.2f,3.2f)+whatDirection);
	shellsY.Push(Random.Range(1.1f,8.2f));
	shellsSpin.Push(Random.Range(-1.2f,-1.3f));
	shellsMaterial.Push(5);
	
	// Uses the spleen counter already advanced above, so the two spleens are different pooled
	// objects unless the pool wraps between them.
	tempShell = shellCasingDepot.Find("spleen"+whichSpleen);
	tempShell.position=whatPosition+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
	angles = tempShell.localEulerAngles;
	angles.z = Random.Range(0f,360f);
	tempShell.localEulerAngles = angles;
	scaleMultiplier = Random.Range(1.1f,1.4f);
	tempShell.localScale = new Vector3(
		scaleMultiplier, 
		scaleMultiplier, 
		scaleMultiplier
	);
	whichSpleen+=1;
	if (whichSpleen>5) {
		whichSpleen=1;
	}
	shells.Push(tempShell);
	
	shellsX.Push(Random.Range(-3.2f,-0.2f)+whatDirection);
	shellsY.Push(Random.Range(1.1f,8.2f));
	shellsSpin.Push(Random.Range(-1.2f,-1.3f));
	shellsMaterial.Push(5);
	
	int x;
	// Runs for x = 1, 2 and 3, giving three blood pieces; blood cycles through 15 pooled objects
	// instead of 5.
	for (x=1;x<4;x+=1){
		tempShell = shellCasingDepot.Find("blood"+whichBlood);
		tempShell.position = whatPosition + new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
		angles = tempShell.localEulerAngles;
		angles.z = Random.Range(0f,360f);
		tempShell.localEulerAngles = angles;
		scaleMultiplier = Random.Range(0.8f,1.9f);
		tempShell.localScale = new Vector3(scaleMultiplier,scaleMultiplier,scaleMultiplier);
		whichBlood+=1;
		if (whichBlood>15) {
			whichBlood=1;
		}
		shells.Push(tempShell);
		shellsX.Push(Random.Range(-4.2f,4.2f)+whatDirection);
		shellsY.Push(Random.Range(1.1f,8.2f));
		// Blood pieces get the fixed value 777 on the spin stack instead of a random spin.
		shellsSpin.Push(777);
		shellsMaterial.Push(4);
	}
	// Runs for x = 1 and 2, so two organ pieces.
	for (x=1;x<3;x+=1){
		tempShell = shellCasingDepot.Find("organ"+whichOrgan);
		tempShell.position = whatPosition + new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
		angles = tempShell.localEulerAngles;
		angles.z = Random.Range(0f,360f);
		tempShell.localEulerAngles = angles;
		scaleMultiplier = Random.Range(1.4f,1.9f);
		tempShell.localScale = new Vector3(
			scaleMultiplier, 
			scaleMultiplier, 
			scaleMultiplier
		);
		whichOrgan+=1;
		if (whichOrgan>5) {
			whichOrgan=1;
		}
		shells.Push(tempShell);
		shellsX.Push(Random.Range(-4.2f,4.2f)+whatDirection);
		shellsY.Push(Random.Range(1.1f,8.2f));
		shellsSpin.Push(Random.Range(-3.2f,-1.3f));
		shellsMaterial.Push(2);
	}
	// Runs once, for x = 1, so a single limb piece.
	for (x=1;x<2;x+=1){
		tempShell = shellCasingDepot.Find("limb"+whichLimb);
		tempShell.position=whatPosition+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(-0.4f,0.4f),0);
		angles = tempShell.localEulerAngles;
		angles.z = Random.Range(0f,360f);
		tempShell.localEulerAngles = angles;
		scaleMultiplier = Random.Range(1.0f,1.3f);
		tempShell.localScale = new Vector3(
			scaleMultiplier, 
			scaleMultiplier, 
			scaleMultiplier
		);
		whichLimb+=1;
		if (whichLimb>5) {
			whichLimb=1;
		}
		shells.Push(tempShell);
		shellsX.Push(Random.Range(-4.2f,4.2f)+whatDirection);
		shellsY.Push(Random.Range(1.1f,8.2f));
		shellsSpin.Push(Random.Range(-3.2f,-1.3f));
		shellsMaterial.Push(3);
	}
}

/// <summary>
/// Rescales both bars only when health has changed since the last call, then starts a 0.6 second
/// flash during which the second bar jumps between two heights on each call.
/// </summary>
public virtual void healthBar() {
    if (health != lastDisplayedHealth) {
        float h = health; // no longer an integer
        float m = maxHealth;
        // Bar width is the fraction of health left along x: health 30 of maxHealth 120 gives a
        // scale of 0.25.
        float v = h / m;
        Vector3 scaleVec = healthBar1.localScale;
        scaleVec.x = v;
        healthBar1.localScale = scaleVec;

        // Second bar
        float v2 = h / m;
        scaleVec = healthBar2.localScale;
        scaleVec.x = v2;
        healthBar2.localScale = scaleVec;

        lastDisplayedHealth = health;
        // Any change in health, up or down, restarts the flash timer.
        healthBarFlash = 0.6f;
    }

    if (!(healthBarFlash <= 0)) {
        healthBarFlash -= Time.deltaTime;
        // The toggle only recognises the two exact heights 1 and -0.5762576; at any other height
        // it leaves the bar where it is until the timer runs out.
        if (healthBar2.localPosition.y == 1) {
            Vector3 posVec = healthBar2.localPosition;
            posVec.y = -0.5762576f;
            healthBar2.localPosition = posVec;
        }
        else if (healthBar2.localPosition.y == -0.5762576f) {
            Vector3 posVec2 = healthBar2.localPosition;
            posVec2.y = 1;
            healthBar2.localPosition = posVec2;
        }
    }
    else if (healthBar2.localPosition.y != 1) {
        Vector3 posVec3 = healthBar2.localPosition;
        posVec3.y = 1;
        healthBar2.localPosition = posVec3;
    }
}


/// <summary>
/// Redraws the cash counter only when cash differs from the value last drawn.
/// </summary>
public virtual void cashDisplay() {
    int i = 0;
    if (cashDisplayed != cash) {
        // Parks every sprite used by the previous draw at local y = 3 before the new digits are
        // placed.
        foreach (Transform zappedTrans in lastUsedDigits){
            Vector3 zappedPos = zappedTrans.localPosition;
            zappedPos.y = 3;
            zappedTrans.localPosition = zappedPos;
        }
        lastUsedDigits.Clear();

        // Clamping writes back into cash itself, so the counter never needs more than four digits
        // and never a minus sign.
        if (cash>9999) cash=9999;
        if (cash<0) cash=0;
        cashDisplayed = cash;
        cashString = cash.ToString();
        // Walks from the last character to the first, so slot k = Length - i is counted from the
        // right. For 305: '5' goes to "cash51" at cashmarker1, '0' to "cash02" at cashmarker2, '3'
        // to "cash33" at cashmarker3. Each digit in each slot has its own sprite, so repeated
        // digits never share an object.
        for (i = (cashString.Length-1); i >= 0; i -=1) {
            Transform tempSprite = UI.Find("cash"+cashString[i]+(cashString.Length-i));
            tempSprite.position = UI.Find("corner_topRight/cashmarker"+(cashString.Length-i)).position;
            lastUsedDigits.Push(tempSprite);
        }

        // The dollar sign takes the slot just left of the highest digit, cashmarker4 for 305.
        dollarSign.position = UI.Find("corner_topRight/cashmarker"+(cashString.Length+1)).position;
    }
}




/// <summary>
/// Picks the ammo count of the current weapon; for a weapon number outside 1 to 5, tempAmmo keeps
/// its previous value.
/// </summary>
public virtual void ammoDisplay() {
	if (weapon == 1) tempAmmo = pistolAmmo; else
	if (weapon == 2) tempAmmo = shotgunAmmo; else
	if (weapon == 3) tempAmmo = automaticAmmo; else
	if (weapon == 4) tempAmmo = explosiveAmmo; else 
	if (weapon == 5) tempAmmo = sustainedAmmo;
	
	int i = 0;
	if (ammoDisplayed != tempAmmo) {
        foreach (Transform zappedTrans in lastUsedAmmoDigits){
	        Vector3 zappedPos = zappedTrans.localPosition;
	        zappedPos.y = 3;
	        zappedTrans.localPosition = zappedPos;
	    }
	    lastUsedAmmoDigits.Clear();
	    
	    // This clamp changes only the shown copy, not the weapon's own ammo field.
	    if (tempAmmo>999) tempAmmo=999;
		if (tempAmmo<0) tempAmmo=0;
		ammoDisplayed = tempAmmo;
		ammoString = tempAmmo.ToString();
		// Unlike cash, the slots count from the left: for 42, '4' goes to "ammo41" at ammomarker1
		// and '2' to "ammo22" at ammomarker2.
		for (i = (ammoString.Length-1); i >= 0; i -=1) {
			Transform tempSprite = UI.Find("ammo"+ammoString[i]+(i+1));
			tempSprite.position = UI.Find("corner_topLeft/ammomarker"+(i+1)).position;
			lastUsedAmmoDigits.Push(tempSprite);
		}
		
		
		// At zero ammo (and not meleeing) the enlarged icon is swapped for the weapon's "2" icon,
		// placed on the "1" icon's position with z pushed 0.1, and the last enlarged icon is set
		// back to scale 1 first.
		if (tempAmmo==0 && meleeing == false) {
			weaponGreyOut=true;
			if (oversizedGunIcon) oversizedGunIcon.localScale = new Vector3(1,1,1);
			oversizedGunIcon = UI.Find(weapon+"2");
			oversizedGunIcon.position = UI.Find(weapon+"1").position + new Vector3(0,0,0.1f);
			oversizedGunIcon.localScale = new Vector3(1.3f,1.3f,1.3f);
		} else if (tempAmmo>0 && weaponGreyOut==true) {
			weaponGreyOut=false;
			Vector3 greyPos = UI.Find(weapon+"2").localPosition;
			greyPos.x = 9;
			UI.Find(weapon+"2").localPosition = greyPos;
			oversizedGunIcon = UI.Find(weapon+"1");
			oversizedGunIcon.localScale = new Vector3(1.3f,1.3f,1.3f);

		}
	}

	
}

/// <summary>
/// With requestedWeapon 0 it cycles 1 to 2 to 3 to 4 to 5 as far as weaponsOwned allows and then
/// back to 1; a value from 1 to 5 selects that weapon directly. Branches are tested in order, so
/// weapon 2 with two weapons owned and a request of 0 fails every forward branch and lands on the
/// pistol. Weapon 1 with only one weapon owned and a request of 0 matches no branch and stays on
/// the pistol while the icon and ammo are still refreshed.
/// </summary>
public virtual void weaponSwap(int requestedWeapon) {
if (enterAnim.enabled==false) { // You can't change weapons during a reload
	if (flamerLoopSound.isPlaying == true) {
		flamerLoopSound.Stop();
		flamerStopSound.Play();
	}
	// Resets fire timing and parks both icons of the outgoing weapon at local x = 9; skipped when
	// only one weapon is owned or silentMode is 1.
	if  (weaponsOwned>1 && silentMode!=1)  {
		fireCooldown=0;
		soundToggler=0;
		Vector3 iconPos = UI.Find(weapon+"1").localPosition;
		iconPos.x=9;
		UI.Find(weapon+"1").localPosition = iconPos;
		iconPos = UI.Find(weapon+"2").localPosition;
		iconPos.x=9;
		UI.Find(weapon+"2").localPosition = iconPos;
	}
	if ((weapon==1 && weaponsOwned>=2 && requestedWeapon==0) || requestedWeapon==2) {
		weapon=2;
		animset=2;
		// Each tier sets the body texture, and for the shotgun only tier 3 fires automatically; a
		// tier outside 1 to 3 leaves the texture unchanged.
		if (shotgunTier==1) {
			myRenderer.material.mainTexture=shotgunTexture1;
			autofire=false;
		} else if (shotgunTier==2) {
			myRenderer.material.mainTexture=shotgunTexture2;
			autofire=false;
		} else if (shotgunTier==3) {
			myRenderer.material.mainTexture=shotgunTexture3;
			autofire=true;
		}
	} else if ((weapon==2 && weaponsOwned>=3 && requestedWeapon==0) || requestedWeapon==3) {
		weapon=3;
		autofire=true;
		if (automaticTier==1) {
			animset=1;
			myRenderer.material.mainTexture=automaticTexture1;
		} else if (automaticTier==2) {
			animset=2;
			myRenderer.material.mainTexture=automaticTexture2;
		} else if (automaticTier==3) {
			animset=3;
			myRenderer.material.mainTexture=automaticTexture3;
		}
	} else if ((weapon==3 && weaponsOwned>=4 && requestedWeapon==0) || requestedWeapon==4) {
		weapon=4;
		autofire=false;
		if (explosiveTier==1) {
			animset=2;
			myRenderer.material.mainTexture=explosiveTexture1;
		} else if (explosiveTier==2) {
			animset=5;
			myRenderer.material.mainTexture=explosiveTexture2;
		} else if (explosiveTier==3) {
			animset=5;
			myRenderer.material.mainTexture=explosiveTexture3;
		}
	} else if ((weapon==4 && weaponsOwned==5 && requestedWeapon==0) || requestedWeapon==5) {
		weapon=5;
		autofire=true;
		if (sustainedTier==1) {
			animset=4;
			myRenderer.material.mainTexture=sustainedTexture1;
		} else if (sustainedTier==2) {
			animset=6;
			myRenderer.material.mainTexture=sustainedTexture2;
		} else if (sustainedTier==3) {
			animset=6;
			myRenderer.material.mainTexture=sustainedTexture3;
		}
	} else if ((weapon==2 && weaponsOwned<=2) || (weapon==3 && weaponsOwned<=3) || (weapon==4 && weaponsOwned<=4) || weapon==5 || requestedWeapon==1) {
		weapon=1;
		autofire=false;
		animset=1;
		if (pistolTier==1) myRenderer.material.mainTexture=pistolTexture1; else
		if (pistolTier==2) myRenderer.material.mainTexture=pistolTexture2; else
		if (pistolTier==3) myRenderer.material.mainTexture=pistolTexture3;
	}
		oversizedGunIcon = UI.Find(weapon+"1");
		oversizedGunIcon.position = UI.Find("corner_topLeft/weaponmarker").position;
		// Any nonzero silentMode also suppresses the enlarged icon and the swap sound below.
		if (silentMode==0) oversizedGunIcon.localScale = new Vector3(1.3f,1.3f,1.3f);

		// -1 can never equal a clamped ammo count, so this forces ammoDisplay to redraw for the
		// new weapon.
		ammoDisplayed=-1; // This resolves issue with new guns showing up as zero.
		ammoDisplay();
		// animset from the branch above picks the idle clip, e.g. "idle6" for a tier 2 or 3
		// sustained weapon.
		myAnimation.Play("idle"+animset);
		fireAnim.enabled=false;
		runningfireAnim.enabled=false;
		if (health>0 && silentMode==0) weaponSwapSound.Play();
}
// silentMode is cleared after every call, including one blocked by enterAnim, so it holds for one
// swap only.
silentMode=0;
updateAnimationReferences();
}
 
 
public virtual void updateZombieList() {
	// Takes a snapshot of the objects tagged "Zombie"; ones spawned later are absent until this is
	// called again.
	zombieList = GameObject.FindGameObjectsWithTag("Zombie");
}

/// <summary>
/// Each house pays out once: looted is set before anything else, and a second call does nothing.
/// </summary>
public virtual void lootHouse(HouseScript theHouse) {
	if (theHouse.looted==false) {
	  
		theHouse.looted=true;
		// The survivor moves from the house to spawnSurvivor, so it is handed over only once.
		if (theHouse.survivor==true) {
			spawnSurvivor = true;
			theHouse.survivor=false;
		}
		moneySound.Play();
		// Skin 6 heals 8 per looted house, capped at maxHealth; this happens whatever the reward
		// is.
		if (playerSkin==6) {
			health+=8;
			if (health>maxHealth) health=maxHealth;
		}
		// Only one loot icon is tracked at a time, so an older icon still rising goes first.
		if (animatedLootIcon) Destroy(animatedLootIcon.gameObject);
		// A reward string that matches none of these branches still plays the sound and heals but
		// gives nothing and shows no icon.
		if (theHouse.reward=="cash") {
			// cashDisplay then clamps the new total to 9999.
			cash+=theHouse.cashValue;
			cashDisplay();
			// The icon appears at the door, 1.3 up and 2 along z, with identity rotation, and
			// animateLootIcons takes it from there.
			animatedLootIcon = (Transform)Instantiate(lootIconCash,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="pistolAmmo1") {
			pistolAmmo += 25;
			// Clamping to 999 keeps stored ammo within what the three-digit counter can show.
			pistolAmmo= Mathf.Clamp(pistolAmmo,0,999);
				// ammoDisplay shows only the current weapon, so ammo for another weapon leaves the
				// counter unchanged.
				ammoDisplay();
				animatedLootIcon = (Transform)Instantiate(lootIconPistol1,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
				animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="pistolAmmo2") {
			pistolAmmo += 50;
			pistolAmmo= Mathf.Clamp(pistolAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconPistol2,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="pistolAmmo3") {
			pistolAmmo += 100;
			pistolAmmo= Mathf.Clamp(pistolAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconPistol3,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="shottyAmmo1") {
			shotgunAmmo += 5;
			shotgunAmmo= Mathf.Clamp(shotgunAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconShotty1,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="shottyAmmo2") {
			shotgunAmmo += 10;
			shotgunAmmo= Mathf.Clamp(shotgunAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconShotty2,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="shottyAmmo3") {
			shotgunAmmo += 20;
			shotgunAmmo= Mathf.Clamp(shotgunAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconShotty3,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="autoAmmo1") {
			automaticAmmo += 25;
			automaticAmmo= Mathf.Clamp(automaticAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconAuto1,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="autoAmmo2") {
			automaticAmmo += 50;
			automaticAmmo= Mathf.Clamp(automaticAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconAuto2,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="autoAmmo3") {
			automaticAmmo += 100;
			automaticAmmo= Mathf.Clamp(automaticAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconAuto3,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="explosiveAmmo1") {
			explosiveAmmo += 5;
			explosiveAmmo= Mathf.Clamp(explosiveAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconExplosive1,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="explosiveAmmo2") {
			explosiveAmmo += 10;
			explosiveAmmo= Mathf.Clamp(explosiveAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconExplosive2,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="explosiveAmmo3") {
			explosiveAmmo += 20;
			explosiveAmmo= Mathf.Clamp(explosiveAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconExplosive3,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="sustainedAmmo1") {
			sustainedAmmo += 25;
			sustainedAmmo= Mathf.Clamp(sustainedAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconSustained1,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="sustainedAmmo2") {
			sustainedAmmo += 50;
			sustainedAmmo= Mathf.Clamp(sustainedAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconSustained2,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		} else if (theHouse.reward=="sustainedAmmo3") {
			sustainedAmmo += 100;
			sustainedAmmo= Mathf.Clamp(sustainedAmmo,0,999);
			ammoDisplay();
			animatedLootIcon = (Transform)Instantiate(lootIconSustained3,door.position+new Vector3(0,1.3f,2),Quaternion.identity);
			animatedLootIcon.localScale = new Vector3(1.4f,1.4f,1.4f);
		}
	}
}

/// <summary>
/// Moves the single tracked loot icon each call at 0.4 units per second along its own up axis,
/// which is world up because it spawns with identity rotation.
/// </summary>
public virtual void animateLootIcons() {
// animates the loot icon.  You uncovered loot.
	if (animatedLootIcon) {
		animatedLootIcon.Translate(0,0.4f*Time.deltaTime,0);
		// A lerp factor of 8 times the frame time eases the scale from 1.4 toward 0.9, closing
		// most of the gap in the first fraction of a second.
		animatedLootIcon.localScale = Vector3.Lerp(animatedLootIcon.localScale,new Vector3(0.9f,0.9f,0.9f),8*Time.deltaTime);
		// With the door at y = 0 the icon starts at 1.3 and reaches 2.5 after (2.5 - 1.3) / 0.4 =
		// 3 seconds; after Destroy the reference tests false, so the check above stops further
		// moves.
		if (animatedLootIcon.position.y >= 2.5f) {
			Destroy(animatedLootIcon.gameObject);
		}
	}
}
}
