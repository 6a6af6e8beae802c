/*
 * Handles the player's shooting, the flight of ejected casings and debris, the camera follow and
 * the looping ground. fireBullet spends ammo for the current weapon, sets fireCooldown, and picks
 * targets from zombieList by horizontal distance on the side given by the sign of
 * myTransform.localScale.x, then calls dealDamage on their ZombieScript. Casings it ejects are
 * pushed onto five parallel lists (shells, shellsX, shellsY, shellsSpin, shellsMaterial), which
 * animateParticles advances and trims on each call. cameraAnimation eases cameraTransform toward a
 * target, and endlessSidewalk reads that camera position to leapfrog two sidewalk tiles.
 */
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
    public virtual void fireBullet()
    {
        // Clears the shared search fields left over from the previous shot; lastDistance starts at
        // 1000, so only zombies within 1000 units on the facing side can become the nearest
        // target.
        closestZombie = null;
        otherScriptFireBullet = null;
        lastDistance = 1000;
        thisDistance = 0;
        
        // Each branch needs both the matching weapon number and ammo above zero; an unknown weapon
        // or an empty magazine drops to the dry-fire branch at the end.
        if (weapon == 1 && pistolAmmo > 0)
        {
            pistolAmmo--;
            fireCooldown = 0.15f;
            
            // Casings are pooled children of shellCasingDepot named shell1 to shell18 and reused
            // in turn, so whichShell wraps back to 1 after 18.
            tempParticleTransform = shellCasingDepot.Find("shell" + whichShell);
            tempParticleTransform.position = shellReference.position + new Vector3(0.3f * myTransform.localScale.x, 0.18f, -0.1f);
            tempParticleTransform.rotation = Quaternion.identity;
            whichShell++;
            if (whichShell > 18) whichShell = 1;
            // The five lists are pushed together and must stay the same length, because
            // animateParticles reads and removes entries from all of them by one shared index.
            shells.Push(tempParticleTransform);
            // The horizontal velocity and the spin are multiplied by localScale.x, so casings fly
            // and turn to mirror the player's facing.
            shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
            shellsY.Push(Random.Range(5.1f, 7.2f));
            shellsSpin.Push(Random.Range(-1.7f, -5.1f) * myTransform.localScale.x);
            // Material 1 selects the bounce-then-vanish rule for casings in animateParticles.
            shellsMaterial.Push(1);

            // Nearest-target search: this scan is repeated in every weapon branch except weapon 5.
            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    // thisDistance is the player x minus the zombie x; multiplying by localScale.x
                    // keeps only zombies on the side that the sign of the scale selects, and a
                    // zombie at exactly the player's x is skipped.
                    if (thisDistance * myTransform.localScale.x > 0)
                    {
                        // Once the sign test passes, this product equals the absolute distance, so
                        // it can be compared with lastDistance, which stores that same absolute
                        // value.
                        if (thisDistance * myTransform.localScale.x < lastDistance)
                        {
                            closestZombie = zombieList[i];
                            lastDistance = Mathf.Abs(thisDistance);
                        }
                    }
                }
            }
            // When nothing is on that side, the shot still uses ammo, plays its sound and ejects a
            // casing, but damages no one.
            if (closestZombie)
            {
                otherScriptFireBullet = (ZombieScript)closestZombie.GetComponent("ZombieScript");
                // Damage tables are indexed by tier minus 1, so tiers start at 1; damage type 1 is
                // passed for bullets.
                otherScriptFireBullet.dealDamage(pistolDamage[pistolTier - 1], 1);
            }

            ammoDisplay();

            if (pistolTier == 3)
            {
                // soundToggler flips between two sources on each shot, so the previous shot's
                // sound can keep playing while the next one starts; the automatic branch uses and
                // flips the same flag.
                if (soundToggler == 0)
                {
                    handgun2aSound.pitch = Random.Range(0.9f, 1.1f);
                    handgun2aSound.Play();
                    soundToggler = 1;
                }
                else
                {
                    handgun2bSound.pitch = Random.Range(0.9f, 1.1f);
                    handgun2bSound.Play();
                    soundToggler = 0;
                }
            }
            else
            {
                if (soundToggler == 0)
                {
                    handgun1Sound.pitch = Random.Range(0.9f, 1.1f);
                    handgun1Sound.Play();
                    soundToggler = 1;
                }
                else
                {
                    handgun1bSound.pitch = Random.Range(0.9f, 1.1f);
                    handgun1bSound.Play();
                    soundToggler = 0;
                }
            }
        }
        else if (weapon == 2 && shotgunAmmo > 0)
        {
            shotgunAmmo--;
            fireCooldown = 0.4f;
            
            // Shotgun shells have their own pool, shotty1 and shotty2, with a larger offset and a
            // faster upward launch than pistol casings.
            tempParticleTransform = shellCasingDepot.Find("shotty" + whichShotty);
            tempParticleTransform.position = shellReference.position + new Vector3(0.8f * myTransform.localScale.x, 0.18f, 0.1f);
            tempParticleTransform.rotation = Quaternion.identity;
            whichShotty++;
            if (whichShotty > 2) whichShotty = 1;
            shells.Push(tempParticleTransform);
            shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
            shellsY.Push(Random.Range(6.1f, 8.2f));
            shellsSpin.Push(Random.Range(-3.7f, -5.1f) * myTransform.localScale.x);
            shellsMaterial.Push(1);

            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    if (thisDistance * myTransform.localScale.x > 0)
                    {
                        if (thisDistance * myTransform.localScale.x < lastDistance)
                        {
                            closestZombie = zombieList[i];
                            lastDistance = Mathf.Abs(thisDistance);
                        }
                    }
                }
            }
            if (closestZombie)
            {
                damage = shotgunDamage[shotgunTier - 1];
                otherScriptFireBullet = (ZombieScript)closestZombie.GetComponent("ZombieScript");
                // Damage falls off with range: base times 5, minus 5 per unit of distance, rounded
                // and clamped to 1..100; for example base 10 at 3 units gives 50 - 15 = 35, while
                // at 12 units it gives -10, which is clamped to 1.
                otherScriptFireBullet.dealDamage(Mathf.Clamp(damage + (damage * 4) - Mathf.RoundToInt(lastDistance * 5), 1, 100), 1);
            }

            ammoDisplay();

            if (Random.Range(0, 2) == 0) shotgun1Sound.Play(); else shotgun2Sound.Play();
        }
        else if (weapon == 3 && automaticAmmo > 0)
        {
            automaticAmmo--;
            // The automatic's delay between shots comes from automaticROF by tier instead of a
            // fixed value.
            fireCooldown = automaticROF[automaticTier - 1];
            
            tempParticleTransform = shellCasingDepot.Find("shell" + whichShell);
            // Tier 1 ejects from the pistol's position; higher tiers eject further out at 0.9
            // units with no height offset.
            if (automaticTier == 1) tempParticleTransform.position = shellReference.position + new Vector3(0.3f * myTransform.localScale.x, 0.18f, -0.1f); else tempParticleTransform.position = shellReference.position + new Vector3(0.9f * myTransform.localScale.x, 0, 0.1f);
            tempParticleTransform.rotation = Quaternion.identity;
            whichShell++;
            if (whichShell > 18) whichShell = 1;
            shells.Push(tempParticleTransform);
            shellsX.Push(Random.Range(1.7f, 3.7f) * myTransform.localScale.x);
            shellsY.Push(Random.Range(5.1f, 7.2f));
            shellsSpin.Push(Random.Range(-1.7f, -5.1f) * myTransform.localScale.x);
            shellsMaterial.Push(1);

            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    if (thisDistance * myTransform.localScale.x > 0)
                    {
                        if (thisDistance * myTransform.localScale.x < lastDistance)
                        {
                            closestZombie = zombieList[i];
                            lastDistance = Mathf.Abs(thisDistance);
                        }
                    }
                }
            }
            if (closestZombie)
            {
                otherScriptFireBullet = (ZombieScript)closestZombie.GetComponent("ZombieScript");
                otherScriptFireBullet.dealDamage(automaticDamage[automaticTier - 1], 1);
            }

            ammoDisplay();

            // Tier 3 plays a single source and leaves soundToggler unchanged.
            if (automaticTier == 3)
            {
                minigun1Sound.pitch = Random.Range(0.9f, 1.1f);
                minigun1Sound.Play();
            }
            else
            {
                if (soundToggler == 0)
                {
                    automatic1Sound.pitch = Random.Range(0.9f, 1.1f);
                    automatic1Sound.Play();
                    soundToggler = 1;
                }
                else
                {
                    automatic1bSound.pitch = Random.Range(0.9f, 1.1f);
                    automatic1bSound.Play();
                    soundToggler = 0;
                }
            }
        }
        else if (weapon == 4 && explosiveAmmo > 0)
        {
            explosiveAmmo--;
            fireCooldown = 0.55f;

            // Default blast point is 2.65 units toward the facing side (the opposite sign of
            // localScale.x, matching the target side picked by the scan) for when no zombie is
            // found.
            float targetOffset = 2.65f * -myTransform.localScale.x;
            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    if (thisDistance * myTransform.localScale.x > 0)
                    {
                        if (thisDistance * myTransform.localScale.x < lastDistance)
                        {
                            closestZombie = zombieList[i];
                            lastDistance = Mathf.Abs(thisDistance);
                        }
                    }
                }
            }
            // With a target, the blast is centred on that zombie's offset from the player.
            if (closestZombie) targetOffset = closestZombie.transform.position.x - myTransform.position.x;
            // A blast too close is pushed out to one radius (0.8 per tier); for example, at tier 2
            // a zombie 1.0 away moves the blast to 1.6, so the player stays outside it.
            if (Mathf.Abs(targetOffset) < 0.8f * explosiveTier) targetOffset = 0.8f * explosiveTier * -myTransform.localScale.x;

            // Only tiers 1 to 3 spawn a visual, sized 1.5, 2.1 and 2.7 per axis.
            if (explosiveTier == 1) generateExplosion(new Vector3(1.5f, 1.5f, 1.5f), targetOffset); else if (explosiveTier == 2) generateExplosion(new Vector3(2.1f, 2.1f, 2.1f), targetOffset); else if (explosiveTier == 3) generateExplosion(new Vector3(2.7f, 2.7f, 2.7f), targetOffset);

            // Area damage: every zombie whose facing-side distance lies strictly between the blast
            // offset minus and plus 0.8 per tier takes explosive damage type 2.
            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    // Because of the push-out above, this lower bound is never negative, so
                    // zombies behind the player are not caught.
                    if (thisDistance * myTransform.localScale.x > Mathf.Abs(targetOffset) - (0.8f * explosiveTier))
                    {
                        if (thisDistance * myTransform.localScale.x < Mathf.Abs(targetOffset) + (0.8f * explosiveTier))
                        {
                            otherScriptFireBullet = (ZombieScript)zombieList[i].GetComponent("ZombieScript");
                            otherScriptFireBullet.dealDamage(explosiveDamage[explosiveTier - 1], 2);
                        }
                    }
                }
            }

            ammoDisplay();

            explosionSound.pitch = Random.Range(0.9f, 1.1f);
            explosionSound.Play();
        }
        else if (weapon == 5 && sustainedAmmo > 0)
        {
            sustainedAmmo--;
            fireCooldown = 0.1f;

            // The sustained weapon damages every zombie on the facing side within its tier's range
            // instead of only the nearest one, and ejects no casing.
            float range = sustainedRange[sustainedTier - 1];
            // Tiers map to damage types 3, 4 and 5; only type 3 marks chainsawingSomething, which
            // is only ever set to true here.
            if (sustainedTier == 1) damageType = 3; else if (sustainedTier == 2) damageType = 4; else if (sustainedTier == 3) damageType = 5;
            for (int i = 0; i < zombieList.Length; i++)
            {
                if (zombieList[i])
                {
                    thisDistance = myTransform.position.x - zombieList[i].transform.position.x;
                    if (thisDistance * myTransform.localScale.x > 0)
                    {
                        if (thisDistance * myTransform.localScale.x < range)
                        {
                            otherScriptFireBullet = (ZombieScript)zombieList[i].GetComponent("ZombieScript");
                            otherScriptFireBullet.dealDamage(sustainedDamage[sustainedTier - 1], damageType);
                            if (damageType == 3) chainsawingSomething = true;
                        }
                    }
                }
            }

            if (sustainedTier == 3)
            {
                // The tier 3 beam is moved to the muzzle and mirrored by copying the player's x
                // scale.
                laserRoot.position = shellReference.position;
                Vector3 laserScale = laserRoot.localScale;
                laserScale.x = myTransform.localScale.x;
                laserRoot.localScale = laserScale;
                // If the laser clip is already running, it is rewound to 0.1 instead of restarted,
                // so held fire keeps the beam showing without replaying its start.
                if (laserAnimation["laser"].enabled) laserAnimation["laser"].normalizedTime = 0.1f; else laserAnimation.Play();
            }

            ammoDisplay();

            if (sustainedTier == 1)
            { 
                // A volume of exactly 0 is left alone, so a muted chainsaw stays muted; otherwise
                // each shot randomises it and restarts the clip.
                if (chainsawSound.volume != 0) chainsawSound.volume = Random.Range(0.6f, 0.8f);
                chainsawSound.pitch = Random.Range(1.0f, 1.1f);
                chainsawSound.Play();
            }
            else if (sustainedTier == 2)
            {
                // Flamer and laser loops are started only when silent, with a one-off burst sound
                // alongside; repeated calls while looping add nothing.
                if (!flamerLoopSound.isPlaying)
                {
                    flamerLoopSound.Play();
                    flamerBurstSound.pitch = Random.Range(0.9f, 1.1f);
                    flamerBurstSound.Play();
                }
            }
            else if (sustainedTier == 3)
            {
                if (!laserLoopSound.isPlaying)
                {
                    laserLoopSound.Play();
                    laserBurstSound.pitch = Random.Range(0.9f, 1.1f);
                    laserBurstSound.Play();
                }
            }
        }
        else
        {
            // Dry fire sets a 3 second cooldown and turns off both firing animations.
            fireCooldown = 3;
            dryFireSound.Play();
            fireAnim.enabled = false;
            runningfireAnim.enabled = false;
        }
    }

    /// <summary>
    /// Moves every queued particle by its stored velocity, applies gravity, and handles landing by
    /// material: 1 bounces then hides, 2 to 4 leave a ground decal, 5 just hides.
    /// </summary>
    public virtual void animateParticles()
    {
        tempSpawn = null;
        Transform particle;
        // Entries are removed mid-loop; each RemoveAt is followed by i-- so the element that
        // shifts into slot i is not skipped.
        for (int i = 0; i < shells.length; i++)
        {
            tempMaterial = System.Convert.ToInt32(shellsMaterial[i]);
            // Entries with material 6 stay in the lists but are neither moved nor removed here.
            if (tempMaterial != 6)
            {
                particle = (Transform)shells[i];
                tempX = System.Convert.ToSingle(shellsX[i]);
                tempY = System.Convert.ToSingle(shellsY[i]);
                tempSpin = System.Convert.ToSingle(shellsSpin[i]);
                particle.Translate(tempX * Time.deltaTime, tempY * Time.deltaTime, 0, Space.World);
                // A spin of 777 marks a particle that points along its flight instead of spinning
                // at a fixed rate.
                if (tempSpin != 777)
                {
                    particle.Rotate(0, 0, tempSpin * 360 * Time.deltaTime);
                }
                else
                {
                    Vector3 particleAngles = particle.localEulerAngles;
                    if (tempX > 0) //Facing right.
                    {
                        // Vertical speed is clamped and scaled to an angle; for example, with
                        // tempY 0 facing right, angleCalc is 5 and z is 270, while tempY 10 or
                        // more gives 360.
                        angleCalc = Mathf.Clamp(tempY + 10, 0, 20) / 2;
                        particleAngles.z = angleCalc * 18 + 180;
                    }
                    else //Facing left.
                    {
                        // Mirrored case: tempY 0 gives angleCalc -5 and z 90; tempY -10 or less
                        // gives 180.
                        angleCalc = Mathf.Clamp(tempY - 10, -20, 0) / 2;
                        particleAngles.z = angleCalc * -18;
                    }
                    particle.localEulerAngles = particleAngles;
                }

                // Gravity of 35 units per second squared is applied to the stored vertical speed,
                // while the movement this call used the value from before gravity.
                shellsY[i] = tempY - (35 * Time.deltaTime);
                Vector3 particlePosition = particle.position;
                if (tempMaterial == 1)
                {
                    // A casing that reaches the ground (0.08) while falling slower than 8 is
                    // parked at y -5, out of view, and leaves the lists.
                    if (particlePosition.y <= 0.08f && tempY >= -8)
                    {
                        particlePosition.y = -5;
                        particle.position = particlePosition;
                        shells.RemoveAt(i);
                        shellsX.RemoveAt(i);
                        shellsY.RemoveAt(i);
                        shellsSpin.RemoveAt(i);
                        shellsMaterial.RemoveAt(i);
                        i--;
                    }
                    else if (particlePosition.y <= 0.08f)
                    {
                        // A fast-falling casing is held at ground height and bounces up at half
                        // its speed; for example, landing at -12 sends it back up at 6.
                        particlePosition.y = 0.08f;
                        particle.position = particlePosition;
                        shellsY[i] = tempY * -0.5f;
                    }
                }
                else if (tempMaterial == 2)
                {
                    if (particlePosition.y <= 0.08f)
                    {
                        // Landing debris places a pooled decal just under ground level and 0.1
                        // further back in z; piles and bone piles cycle through 5 objects and
                        // puddles through 15.
                        tempSpawn = shellCasingDepot.Find("pile" + whichMeatPile);
                        Vector3 spawnPosition = particlePosition;
                        spawnPosition.y = -0.02f;
                        spawnPosition.z = spawnPosition.z + 0.1f;
                        tempSpawn.position = spawnPosition;
                        tempSpawn.rotation = Quaternion.identity;
                        whichMeatPile++;
                        if (whichMeatPile > 5) whichMeatPile = 1;
                        particlePosition.y = -5;
                        particle.position = particlePosition;
                        shells.RemoveAt(i);
                        shellsX.RemoveAt(i);
                        shellsY.RemoveAt(i);
                        shellsSpin.RemoveAt(i);
                        shellsMaterial.RemoveAt(i);
                        i--;
                        continue;
                    }
                }
                else if (tempMaterial == 3)
                {
                    if (particlePosition.y <= 0.08f)
                    {
                        tempSpawn = shellCasingDepot.Find("bonepile" + whichBonepile);
                        Vector3 spawnPosition = particlePosition;
                        spawnPosition.y = -0.02f;
                        spawnPosition.z = spawnPosition.z + 0.1f;
                        tempSpawn.position = spawnPosition;
                        tempSpawn.rotation = Quaternion.identity;
                        whichBonepile++;
                        if (whichBonepile > 5) whichBonepile = 1;
                        particlePosition.y = -5;
                        particle.position = particlePosition;
                        shells.RemoveAt(i);
                        shellsX.RemoveAt(i);
                        shellsY.RemoveAt(i);
                        shellsSpin.RemoveAt(i);
                        shellsMaterial.RemoveAt(i);
                        i--;
                        continue;
                    }
                }
                else if (tempMaterial == 4)
                {
                    if (particlePosition.y <= 0.08f)
                    {
                        tempSpawn = shellCasingDepot.Find("puddle" + whichPuddle);
                        Vector3 spawnPosition = particlePosition;
                        spawnPosition.y = -0.02f;
                        spawnPosition.z = spawnPosition.z + 0.1f;
                        tempSpawn.position = spawnPosition;
                        tempSpawn.rotation = Quaternion.identity;
                        whichPuddle++;
                        if (whichPuddle > 15) whichPuddle = 1;
                        particlePosition.y = -5;
                        particle.position = particlePosition;
                        shells.RemoveAt(i);
                        shellsX.RemoveAt(i);
                        shellsY.RemoveAt(i);
                        shellsSpin.RemoveAt(i);
                        shellsMaterial.RemoveAt(i);
                        i--;
                        continue;
                    }
                }
                else if (tempMaterial == 5)
                {
                    // Material 5 simply disappears on landing with no decal.
                    if (particlePosition.y <= 0.08f)
                    {
                        particlePosition.y = -5;
                        particle.position = particlePosition;
                        shells.RemoveAt(i);
                        shellsX.RemoveAt(i);
                        shellsY.RemoveAt(i);
                        shellsSpin.RemoveAt(i);
                        shellsMaterial.RemoveAt(i);
                        i--;
                        continue;
                    }
                }
            }
        }
    }

    public virtual void cameraAnimation()
    {
        // Each call moves the camera a fraction 5.5 times deltaTime of the remaining gap; at 60
        // fps that is about 9 percent per frame, giving a smooth catch-up.
        Vector3 cameraPosition = cameraTransform.position;
        if (!indoors)
        {
            // Outdoors, the camera aims 0.7 units off the player toward the side chosen by the
            // scale sign, at a fixed height.
            if (myTransform.localScale.x == 1)
            {
                cameraPosition.x = Mathf.Lerp(cameraPosition.x, myTransform.position.x - 0.7f, 5.5f * Time.deltaTime);
                cameraPosition.y = Mathf.Lerp(cameraPosition.y, (0.8321476f), 5.5f * Time.deltaTime); 
            }
            else
            {
                cameraPosition.x = Mathf.Lerp(cameraPosition.x, myTransform.position.x + 0.7f, 5.5f * Time.deltaTime);
                cameraPosition.y = Mathf.Lerp(cameraPosition.y, (0.8321476f), 5.5f * Time.deltaTime); 
            }
            // The x value is then kept no greater than levelStart plus 3 and no less than levelEnd
            // minus 3.
            if (cameraPosition.x >= levelStart.position.x + 3) cameraPosition.x = levelStart.position.x + 3;
            else if (cameraPosition.x <= levelEnd.position.x - 3) cameraPosition.x = levelEnd.position.x - 3;
        }
        else if (indoors && !driving)
        {
            // Indoors on foot, the camera centres on the door at a higher height of 1.1, with no
            // clamping.
            cameraPosition.x = Mathf.Lerp(cameraPosition.x, door.position.x, 5.5f * Time.deltaTime);
            cameraPosition.y = Mathf.Lerp(cameraPosition.y, (1.1f), 5.5f * Time.deltaTime); 
        }
        else if (indoors && driving)
        {
            // Indoors while driving, it follows a point 1.7 left of the door with the faster 9.5
            // rate and the same level clamp.
            cameraPosition.x = Mathf.Lerp(cameraPosition.x, door.position.x - 1.7f, 9.5f * Time.deltaTime);
            cameraPosition.y = Mathf.Lerp(cameraPosition.y, (0.8321476f), 9.5f * Time.deltaTime); 
            if (cameraPosition.x >= levelStart.position.x + 3) cameraPosition.x = levelStart.position.x + 3;
            else if (cameraPosition.x <= levelEnd.position.x - 3) cameraPosition.x = levelEnd.position.x - 3;
        }
        cameraTransform.position = cameraPosition;
    }

    public virtual void endlessSidewalk()
    {
        Vector3 sidewalkPosition;
        // Two tiles 16 units apart leapfrog each other: a tile 8 or more ahead of the camera moves
        // back 16, and one more than 8 behind moves forward 16. For example, with the camera at
        // 10, a tile at 1 moves to 17. Only one tile moves per call.
        if (sidewalk1.position.x - cameraTransform.position.x >= 8)
        {
            sidewalkPosition = sidewalk1.position;
            sidewalkPosition.x = sidewalkPosition.x - 16;
            sidewalk1.position = sidewalkPosition;
        }
        else if (sidewalk1.position.x - cameraTransform.position.x < -8)
        {
            sidewalkPosition = sidewalk1.position;
            sidewalkPosition.x = sidewalkPosition.x + 16;
            sidewalk1.position = sidewalkPosition;
        }
        else if (sidewalk2.position.x - cameraTransform.position.x >= 8)
        {
            sidewalkPosition = sidewalk2.position;
            sidewalkPosition.x = sidewalkPosition.x - 16;
            sidewalk2.position = sidewalkPosition;
        }
        else if (sidewalk2.position.x - cameraTransform.position.x < -8)
        {
            sidewalkPosition = sidewalk2.position;
            sidewalkPosition.x = sidewalkPosition.x + 16;
            sidewalk2.position = sidewalkPosition;
        }
    }
}
