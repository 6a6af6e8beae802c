/*
 * Applies difficulty presets and per-skin textures and stats, caches the animation states for the
 * current animation set, and runs the per-frame player logic. fireController reads button state to
 * move, turn, shoot or melee, then scrolls the sidewalk and spawns zombies. animateCar moves the
 * vehicle, crushes zombies in its path while gas is above zero, and drives the engine or
 * helicopter sound. ejectFromCar puts the player back on foot by reapplying the current skin. The
 * methods share fields: switchSkin sets runSpeed and meleeStrikeDelay, which fireController later
 * reads, and updateAnimationReferences must run after animset changes so the cached states match
 * the "fire"+animset style names that fireController plays.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
    /// <summary>
    /// Picks one of three fixed tuning presets by difficulty. Any value other than 1, 2 or 3 leaves
    /// every field as it was. Going from 1 to 3, minSpeed rises (0.67, 0.75, 0.95), the tier 3 ammo
    /// chance falls (15, 5, 2) and minimumUndergroundDistance shrinks (1.6, 1.2, 0.3).
    /// </summary>
    public virtual void interpretDifficulty()
    {
        // Convert.ToInt32 rounds to the nearest integer rather than truncating, so 2.4f becomes 2.
        // Only difficulty 1 uses it; the other presets set 3.
        var easyMinHealth = Convert.ToInt32(2.4f);
        if (difficulty == 1)
        {
            minValue = 9;
            valueIncreasePerLevel = 3;
            minimumUndergroundDistance = 1.6f;
            minSpeed = 0.67f;
            speedIncreasePerLevel = 0.016f;
            undergroundZombies = 0.4f;
            hidingBonus = 0.3f;
            attackIncreasePerLevel = 0;
            // The ammo chances pair with the Max chances and the per-level adjustments. For
            // example, difficulty 1 starts tier 3 at 15 and caps it at 35.
            tier3AmmoChance = 15;
            tier2AmmoChance = 35;
            tier3MaxChance = 35;
            tier2MaxChance = 60;
            tier3AdjustmentPerLevel = 0.7f;
            tier2AdjustmentPerLevel = 0.8f;
            // Difficulty 1 is the only preset with a higher cash baseline and scaling (55 and 4);
            // difficulties 2 and 3 share 30 and 3.
            houseCashBaseline = 55;
            houseCashScaling = 4;
            minAttack = 2;
            minHealth = easyMinHealth;
            healthIncreasePerLevel = 2.1f;
        }
        else if (difficulty == 2)
        {
            minValue = 5;
            valueIncreasePerLevel = 2;
            minimumUndergroundDistance = 1.2f;
            minSpeed = 0.75f;
            speedIncreasePerLevel = 0.017f;
            undergroundZombies = 0.5f;
            hidingBonus = 0.4f;
            attackIncreasePerLevel = 0;
            tier3AmmoChance = 5;
            tier2AmmoChance = 25;
            tier3MaxChance = 20;
            tier2MaxChance = 40;
            tier3AdjustmentPerLevel = 0.6f;
            tier2AdjustmentPerLevel = 0.7f;
            houseCashBaseline = 30;
            houseCashScaling = 3;
            minAttack = 2;
            minHealth = 3;
            healthIncreasePerLevel = 2.2f;
        }
        else if (difficulty == 3)
        {
            minValue = 5;
            valueIncreasePerLevel = 2;
            minimumUndergroundDistance = 0.3f;
            minSpeed = 0.95f;
            speedIncreasePerLevel = 0.022f;
            undergroundZombies = 0.5f;
            hidingBonus = 1f;
            // Difficulty 3 is the only preset with a nonzero attackIncreasePerLevel, and it raises
            // minAttack to 3.
            attackIncreasePerLevel = 0.2f;
            tier3AmmoChance = 2;
            tier2AmmoChance = 17;
            tier3MaxChance = 16;
            tier2MaxChance = 40;
            tier3AdjustmentPerLevel = 0.45f;
            tier2AdjustmentPerLevel = 0.6f;
            houseCashBaseline = 30;
            houseCashScaling = 3;
            minAttack = 3;
            minHealth = 3;
            healthIncreasePerLevel = 2.3f;
        }
    }
    
    /// <summary>
    /// Caches the six AnimationState references for the set numbered by animset, matching the
    /// "idle"+animset style names used elsewhere. If animset is outside 1 to 6, the previous
    /// references stay in place, and fireController would then adjust the weight and time of states
    /// other than the ones it plays by name.
    /// </summary>
    public virtual void updateAnimationReferences()
    {
        if (animset == 1)
        {
            idleAnim = myAnimation["idle1"];
            runAnim = myAnimation["run1"];
            fireAnim = myAnimation["fire1"];
            runningfireAnim = myAnimation["runningfire1"];
            pingAnim = myAnimation["ping1"];
            enterAnim = myAnimation["enter1"];
        }
        else if (animset == 2)
        {
            idleAnim = myAnimation["idle2"];
            runAnim = myAnimation["run2"];
            fireAnim = myAnimation["fire2"];
            runningfireAnim = myAnimation["runningfire2"];
            pingAnim = myAnimation["ping2"];
            enterAnim = myAnimation["enter2"];
        }
        else if (animset == 3)
        {
            idleAnim = myAnimation["idle3"];
            runAnim = myAnimation["run3"];
            fireAnim = myAnimation["fire3"];
            runningfireAnim = myAnimation["runningfire3"];
            pingAnim = myAnimation["ping3"];
            enterAnim = myAnimation["enter3"];
        }
        else if (animset == 4)
        {
            idleAnim = myAnimation["idle4"];
            runAnim = myAnimation["run4"];
            fireAnim = myAnimation["fire4"];
            runningfireAnim = myAnimation["runningfire4"];
            pingAnim = myAnimation["ping4"];
            enterAnim = myAnimation["enter4"];
        }
        else if (animset == 5)
        {
            idleAnim = myAnimation["idle5"];
            runAnim = myAnimation["run5"];
            fireAnim = myAnimation["fire5"];
            runningfireAnim = myAnimation["runningfire5"];
            pingAnim = myAnimation["ping5"];
            enterAnim = myAnimation["enter5"];
        }
        else if (animset == 6)
        {
            idleAnim = myAnimation["idle6"];
            runAnim = myAnimation["run6"];
            fireAnim = myAnimation["fire6"];
            runningfireAnim = myAnimation["runningfire6"];
            pingAnim = myAnimation["ping6"];
            enterAnim = myAnimation["enter6"];
        }
    }
    
    /// <summary>
    /// Applies skin 1 to 7. Each skin copies 18 textures (indices 0 to 17 of its array) into the
    /// weapon-tier texture fields and overwrites every stat modifier, so nothing from the previous
    /// skin carries over. For any other value, only playerSkin and the three accessory renderers
    /// change.
    /// </summary>
    public virtual void switchSkin(int whichSkin)
    {
        playerSkin = whichSkin;
        // All three accessories are hidden first, so at most the one enabled by the chosen branch
        // stays visible.
        clownHair.enabled = false;
        bandana.enabled = false;
        goredana.enabled = false;
        if (whichSkin == 1)
        {
            playerMeleeTexture = hickSkin[0];
            pistolTexture1 = hickSkin[1];
            pistolTexture2 = hickSkin[2];
            pistolTexture3 = hickSkin[3];
            shotgunTexture1 = hickSkin[4];
            shotgunTexture2 = hickSkin[5];
            shotgunTexture3 = hickSkin[6];
            automaticTexture1 = hickSkin[7];
            automaticTexture2 = hickSkin[8];
            automaticTexture3 = hickSkin[9];
            automaticTexture3b = hickSkin[10];
            explosiveTexture1 = hickSkin[11];
            explosiveTexture2 = hickSkin[12];
            explosiveTexture3 = hickSkin[13];
            sustainedTexture1 = hickSkin[14];
            sustainedTexture2 = hickSkin[15];
            sustainedTexture3 = hickSkin[16];
            deadTexture = hickSkin[17];
            // Run animation speeds are only rewritten when runSpeed actually changes. The speed
            // roughly tracks runSpeed relative to 1.8: 2.4 gives 1.3, 2 gives 1.14 and 1.6 gives
            // 0.9.
            if (runSpeed != 1.8f)
            {
                runSpeed = 1.8f;
                myAnimation["run1"].speed = 1f;
                myAnimation["run2"].speed = 1f;
                myAnimation["run3"].speed = 1f;
                myAnimation["run4"].speed = 1f;
                myAnimation["run5"].speed = 1f;
                myAnimation["run6"].speed = 1f;
            }
            // The strike delay and the melee animation speed move together: a delay of 0.32 pairs
            // with speed 1.6, 0.2 with 2.1, and 0.43 with 1. This keeps the hit, which
            // fireController applies after meleeStrikeDelay, in step with the swing.
            if (meleeStrikeDelay != 0.32f)
            {
                meleeStrikeDelay = 0.32f;
                meleeAnim.speed = 1.6f;
            }
            // This stat block is the baseline the other skins deviate from: no melee bonus,
            // multipliers of 1 and 40 houses with cash.
            bonusMeleeDamage = 0;
            critMod = 0;
            bonusBulletDamage = 1f;
            damageIntake = 1f;
            housesWithCash = 40;
            bonusAmmoChance = 0;
            bonusCash = 1f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 2)
        {
            playerMeleeTexture = ninjaSkin[0];
            pistolTexture1 = ninjaSkin[1];
            pistolTexture2 = ninjaSkin[2];
            pistolTexture3 = ninjaSkin[3];
            shotgunTexture1 = ninjaSkin[4];
            shotgunTexture2 = ninjaSkin[5];
            shotgunTexture3 = ninjaSkin[6];
            automaticTexture1 = ninjaSkin[7];
            automaticTexture2 = ninjaSkin[8];
            automaticTexture3 = ninjaSkin[9];
            automaticTexture3b = ninjaSkin[10];
            explosiveTexture1 = ninjaSkin[11];
            explosiveTexture2 = ninjaSkin[12];
            explosiveTexture3 = ninjaSkin[13];
            sustainedTexture1 = ninjaSkin[14];
            sustainedTexture2 = ninjaSkin[15];
            sustainedTexture3 = ninjaSkin[16];
            deadTexture = ninjaSkin[17];
            // Skin 2 trades a faster run, a quicker melee, +3 melee damage and a crit modifier of
            // 15 for 1.2 times the incoming damage and 0.6 times the cash.
            bandana.enabled = true;
            if (runSpeed != 2.4f)
            {
                runSpeed = 2.4f;
                myAnimation["run1"].speed = 1.3f;
                myAnimation["run2"].speed = 1.3f;
                myAnimation["run3"].speed = 1.3f;
                myAnimation["run4"].speed = 1.3f;
                myAnimation["run5"].speed = 1.3f;
                myAnimation["run6"].speed = 1.3f;
            }
            if (meleeStrikeDelay != 0.2f)
            {
                meleeStrikeDelay = 0.2f;
                meleeAnim.speed = 2.1f;
            }
            bonusMeleeDamage = 3;
            critMod = 15;
            bonusBulletDamage = 1f;
            damageIntake = 1.2f;
            housesWithCash = 40;
            bonusAmmoChance = 0;
            bonusCash = 0.6f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 3)
        {
            playerMeleeTexture = clownSkin[0];
            pistolTexture1 = clownSkin[1];
            pistolTexture2 = clownSkin[2];
            pistolTexture3 = clownSkin[3];
            shotgunTexture1 = clownSkin[4];
            shotgunTexture2 = clownSkin[5];
            shotgunTexture3 = clownSkin[6];
            automaticTexture1 = clownSkin[7];
            automaticTexture2 = clownSkin[8];
            automaticTexture3 = clownSkin[9];
            automaticTexture3b = clownSkin[10];
            explosiveTexture1 = clownSkin[11];
            explosiveTexture2 = clownSkin[12];
            explosiveTexture3 = clownSkin[13];
            sustainedTexture1 = clownSkin[14];
            sustainedTexture2 = clownSkin[15];
            sustainedTexture3 = clownSkin[16];
            deadTexture = clownSkin[17];
            // Skin 3 doubles damageIntake but raises houses with cash to 60 and cash to 1.5 times.
            clownHair.enabled = true;
            if (runSpeed != 2f)
            {
                runSpeed = 2f;
                myAnimation["run1"].speed = 1.14f;
                myAnimation["run2"].speed = 1.14f;
                myAnimation["run3"].speed = 1.14f;
                myAnimation["run4"].speed = 1.14f;
                myAnimation["run5"].speed = 1.14f;
                myAnimation["run6"].speed = 1.14f;
            }
            if (meleeStrikeDelay != 0.32f)
            {
                meleeStrikeDelay = 0.32f;
                meleeAnim.speed = 1.6f;
            }
            bonusMeleeDamage = 0;
            critMod = 0;
            bonusBulletDamage = 1f;
            damageIntake = 2f;
            housesWithCash = 60;
            bonusAmmoChance = 0;
            bonusCash = 1.5f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 4)
        {
            playerMeleeTexture = goreSkin[0];
            pistolTexture1 = goreSkin[1];
            pistolTexture2 = goreSkin[2];
            pistolTexture3 = goreSkin[3];
            shotgunTexture1 = goreSkin[4];
            shotgunTexture2 = goreSkin[5];
            shotgunTexture3 = goreSkin[6];
            automaticTexture1 = goreSkin[7];
            automaticTexture2 = goreSkin[8];
            automaticTexture3 = goreSkin[9];
            automaticTexture3b = goreSkin[10];
            explosiveTexture1 = goreSkin[11];
            explosiveTexture2 = goreSkin[12];
            explosiveTexture3 = goreSkin[13];
            sustainedTexture1 = goreSkin[14];
            sustainedTexture2 = goreSkin[15];
            sustainedTexture3 = goreSkin[16];
            deadTexture = goreSkin[17];
            // Skin 4 takes 3 times the damage in exchange for 1.2 times bullet damage and a 30
            // bonus ammo chance, with only 20 houses holding cash.
            goredana.enabled = true;
            if (runSpeed != 1.8f)
            {
                runSpeed = 1.8f;
                myAnimation["run1"].speed = 1f;
                myAnimation["run2"].speed = 1f;
                myAnimation["run3"].speed = 1f;
                myAnimation["run4"].speed = 1f;
                myAnimation["run5"].speed = 1f;
                myAnimation["run6"].speed = 1f;
            }
            if (meleeStrikeDelay != 0.32f)
            {
                meleeStrikeDelay = 0.32f;
                meleeAnim.speed = 1.6f;
            }
            bonusMeleeDamage = 0;
            critMod = 0;
            bonusBulletDamage = 1.2f;
            damageIntake = 3f;
            housesWithCash = 20;
            bonusAmmoChance = 30;
            bonusCash = 0.9f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 5)
        {
            playerMeleeTexture = copSkin[0];
            pistolTexture1 = copSkin[1];
            pistolTexture2 = copSkin[2];
            pistolTexture3 = copSkin[3];
            shotgunTexture1 = copSkin[4];
            shotgunTexture2 = copSkin[5];
            shotgunTexture3 = copSkin[6];
            automaticTexture1 = copSkin[7];
            automaticTexture2 = copSkin[8];
            automaticTexture3 = copSkin[9];
            automaticTexture3b = copSkin[10];
            explosiveTexture1 = copSkin[11];
            explosiveTexture2 = copSkin[12];
            explosiveTexture3 = copSkin[13];
            sustainedTexture1 = copSkin[14];
            sustainedTexture2 = copSkin[15];
            sustainedTexture3 = copSkin[16];
            deadTexture = copSkin[17];
            if (runSpeed != 1.6f)
            {
                runSpeed = 1.6f;
                myAnimation["run1"].speed = 0.9f;
                myAnimation["run2"].speed = 0.9f;
                myAnimation["run3"].speed = 0.9f;
                myAnimation["run4"].speed = 0.9f;
                myAnimation["run5"].speed = 0.9f;
                myAnimation["run6"].speed = 0.9f;
            }
            if (meleeStrikeDelay != 0.43f)
            {
                meleeStrikeDelay = 0.43f;
                meleeAnim.speed = 1f;
            }
            // With bonusMeleeDamage of -1, a tier 1 melee hit deals 1*3-2-1 = 0 in fireController.
            // The cop compensates with 1.75 times bullet damage and 0.75 times the incoming
            // damage. Skin 5 also makes fireController use the meleeWeapons2 texture.
            bonusMeleeDamage = -1;
            critMod = -100;
            bonusBulletDamage = 1.75f;
            damageIntake = 0.75f;
            housesWithCash = 40;
            bonusAmmoChance = 0;
            bonusCash = 0.9f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 6)
        {
            playerMeleeTexture = docSkin[0];
            pistolTexture1 = docSkin[1];
            pistolTexture2 = docSkin[2];
            pistolTexture3 = docSkin[3];
            shotgunTexture1 = docSkin[4];
            shotgunTexture2 = docSkin[5];
            shotgunTexture3 = docSkin[6];
            automaticTexture1 = docSkin[7];
            automaticTexture2 = docSkin[8];
            automaticTexture3 = docSkin[9];
            automaticTexture3b = docSkin[10];
            explosiveTexture1 = docSkin[11];
            explosiveTexture2 = docSkin[12];
            explosiveTexture3 = docSkin[13];
            sustainedTexture1 = docSkin[14];
            sustainedTexture2 = docSkin[15];
            sustainedTexture3 = docSkin[16];
            deadTexture = docSkin[17];
            if (runSpeed != 1.8f)
            {
                runSpeed = 1.8f;
                myAnimation["run1"].speed = 1f;
                myAnimation["run2"].speed = 1f;
                myAnimation["run3"].speed = 1f;
                myAnimation["run4"].speed = 1f;
                myAnimation["run5"].speed = 1f;
                myAnimation["run6"].speed = 1f;
            }
            if (meleeStrikeDelay != 0.32f)
            {
                meleeStrikeDelay = 0.32f;
                meleeAnim.speed = 1.6f;
            }
            bonusMeleeDamage = 0;
            // Skin 6 matches the baseline except for the crit modifier of -100, the same value
            // skin 5 uses.
            critMod = -100;
            bonusBulletDamage = 1f;
            damageIntake = 1f;
            housesWithCash = 40;
            bonusAmmoChance = 0;
            bonusCash = 1f;
            bonusExplosiveDamage = 1f;
            bonusChainsawDamage = 1f;
            bonusSustainedDamage = 1f;
        }
        else if (whichSkin == 7)
        {
            playerMeleeTexture = workerSkin[0];
            pistolTexture1 = workerSkin[1];
            pistolTexture2 = workerSkin[2];
            pistolTexture3 = workerSkin[3];
            shotgunTexture1 = workerSkin[4];
            shotgunTexture2 = workerSkin[5];
            shotgunTexture3 = workerSkin[6];
            automaticTexture1 = workerSkin[7];
            automaticTexture2 = workerSkin[8];
            automaticTexture3 = workerSkin[9];
            automaticTexture3b = workerSkin[10];
            explosiveTexture1 = workerSkin[11];
            explosiveTexture2 = workerSkin[12];
            explosiveTexture3 = workerSkin[13];
            sustainedTexture1 = workerSkin[14];
            sustainedTexture2 = workerSkin[15];
            sustainedTexture3 = workerSkin[16];
            deadTexture = workerSkin[17];
            if (runSpeed != 1.8f)
            {
                runSpeed = 1.8f;
                myAnimation["run1"].speed = 1f;
                myAnimation["run2"].speed = 1f;
                myAnimation["run3"].speed = 1f;
                myAnimation["run4"].speed = 1f;
                myAnimation["run5"].speed = 1f;
                myAnimation["run6"].speed = 1f;
            }
            if (meleeStrikeDelay != 0.32f)
            {
                meleeStrikeDelay = 0.32f;
                meleeAnim.speed = 1.6f;
            }
            bonusMeleeDamage = 0;
            critMod = 0;
            bonusBulletDamage = 1f;
            damageIntake = 1f;
            housesWithCash = 40;
            bonusAmmoChance = 0;
            bonusCash = 1f;
            // Skin 7 multiplies explosive damage by 3.2 and chainsaw damage by 4.5, but cuts
            // sustained damage to 0.3 times.
            bonusExplosiveDamage = 3.2f;
            bonusChainsawDamage = 4.5f;
            bonusSustainedDamage = 0.3f;
        }
    }
    
    /// <summary>
    /// Each run handles one step of movement, shooting, melee and animation cleanup, then scrolls
    /// and spawns the level. When a melee starts, the run pauses at the WaitForSeconds, so the
    /// cleanup and spawning steps below it happen meleeStrikeDelay seconds later in that run.
    /// </summary>
    public IEnumerator fireController()
    {
        int index;
        int zombieCount;
        float distance;
        Vector3 temporaryPosition;
        Vector3 temporaryScale;
        ZombieScript otherScriptFireBullet;
        GameObject[] zombieArray;
        Vector2 temporaryOffset;
        // While meleeing, movement and shooting are skipped, but the melee-end check further down
        // still runs and clears meleeing.
        if (!(meleeing))
        {
            // The right button moves the player toward negative x and sets the x scale to 1. The
            // left button does the opposite, so the sign of localScale.x always records the facing
            // direction.
            if (rightButton == 1 && leftButton == 0)
            {
                myTransform.Translate(new Vector3((-runSpeed * playerSpeedMod * Time.deltaTime), 0, 0));
                if (myTransform.localScale.x != 1)
                {
                    temporaryScale = myTransform.localScale;
                    temporaryScale.x = 1;
                    myTransform.localScale = temporaryScale;
                }
                myAnimation.CrossFade(("run" + animset), 0.15f);
            }
            else if (leftButton == 1 && rightButton == 0)
            {
                myTransform.Translate(new Vector3((runSpeed * playerSpeedMod * Time.deltaTime), 0, 0));
                if (myTransform.localScale.x != -1)
                {
                    temporaryScale = myTransform.localScale;
                    temporaryScale.x = -1;
                    myTransform.localScale = temporaryScale;
                }
                myAnimation.CrossFade(("run" + animset), 0.15f);
                // The player can't move past levelStart on positive x; the position is snapped
                // back to it.
                if (myTransform.position.x > levelStart.position.x)
                {
                    temporaryPosition = myTransform.position;
                    temporaryPosition.x = levelStart.position.x;
                    myTransform.position = temporaryPosition;
                }
            }
            else
            {
                myAnimation.CrossFade(("idle" + animset), 0.15f);
            }
            // Standing fire happens when the fire button is down and either no direction or both
            // directions are held, which the branch above treats as idle. Either case also needs
            // fireCooldown at or below 0.
            if ((fireButton == 1 && leftButton == 0 && rightButton == 0 && fireCooldown <= 0) || (fireButton == 1 && leftButton == 1 && rightButton == 1 && fireCooldown <= 0))
            {
                if (!(autofire))
                {
                    // Without autofire, the press is marked as used (2), so this branch and the
                    // running-fire branch won't fire again until fireButton is back at 1.
                    fireButton = 2;
                }
                // Rewinding the state to time 0 and weight 1 restarts it cleanly on every shot.
                // The fade step below then takes it away from 0.5 onward.
                fireAnim.normalizedTime = 0;
                fireAnim.weight = 1;
                myAnimation.Play(("fire" + animset));
                fireBullet();
            }
            else if ((fireButton == 1 && leftButton == 1 && fireCooldown <= 0) || (fireButton == 1 && rightButton == 1 && fireCooldown <= 0))
            {
                if (!(autofire))
                {
                    // Running fire is for exactly one direction held with the same cooldown rule.
                    // It uses the runningfire state, so the legs keep running.
                    fireButton = 2;
                }
                runningfireAnim.normalizedTime = 0;
                runningfireAnim.weight = 1;
                myAnimation.Play(("runningfire" + animset));
                fireBullet();
            }
        }
        // A melee starts only when neither the melee nor the fire animation has advanced from time
        // 0, and never indoors. Setting meleeButton to 2 consumes the press.
        if (meleeButton == 1 && meleeAnim.normalizedTime == 0 && fireAnim.normalizedTime == 0 && !indoors)
        {
            meleeButton = 2;
            meleeing = true;
            myAnimation.Play("melee");
            meleeWeaponRenderer.enabled = true;
            if (playerSkin == 5)
            {
                meleeWeaponRenderer.material.mainTexture = meleeWeapons2;
            }
            else
            {
                meleeWeaponRenderer.material.mainTexture = meleeWeapons1;
            }
            temporaryOffset = meleeWeaponRenderer.material.mainTextureOffset;
            // The melee texture appears to be split into thirds by tier: tier 1 gives offset 0,
            // tier 2 gives 0.3333 and tier 3 gives 0.6666.
            temporaryOffset.x = meleeTier * 0.3333f - 0.3333f;
            meleeWeaponRenderer.material.mainTextureOffset = temporaryOffset;
            myRenderer.material.mainTexture = playerMeleeTexture;
            yield return new WaitForSeconds(meleeStrikeDelay);
            // meleeing is checked again because the melee-end step of another run can clear it
            // during the wait. In that case no damage is dealt.
            if (meleeing)
            {
                swingSound.pitch = UnityEngine.Random.Range(0.87f, 1.17f);
                swingSound.Play();
                index = 0;
                zombieArray = zombieList;
                zombieCount = zombieArray.Length;
                for (; index < zombieCount; index += 1)
                {
                    // Destroyed zombies still in the array count as false in Unity and are
                    // skipped.
                    if (zombieArray[index])
                    {
                        distance = (myTransform.position.x - zombieArray[index].transform.position.x);
                        // distance times the facing sign must fall between -0.4 and 1.6. For
                        // example, facing 1 with a zombie 1 unit toward negative x gives 1, which
                        // hits. A zombie 0.3 units behind gives -0.3, which also hits. A zombie 2
                        // units ahead gives 2, which misses.
                        if (distance * myTransform.localScale.x > -0.4f)
                        {
                            if (distance * myTransform.localScale.x < 1.6f)
                            {
                                otherScriptFireBullet = ((ZombieScript)(zombieArray[index]).GetComponent("ZombieScript"));
                                // Damage is meleeTier*3-2 plus the skin bonus. For example, tier 2
                                // with skin 2's +3 gives 7, and the second argument is 10+tier, so
                                // 12.
                                otherScriptFireBullet.dealDamage((meleeTier * 3 - 2 + bonusMeleeDamage), (10 + meleeTier));
                            }
                        }
                    }
                }
            }
        }
        // From halfway through, the weight drops by 10 per second, fading from 1 to 0 in about 0.1
        // seconds.
        if (fireAnim.normalizedTime >= 0.5f)
        {
            fireAnim.weight = fireAnim.weight - 10 * Time.deltaTime;
        }
        if (runningfireAnim.normalizedTime >= 0.5f)
        {
            runningfireAnim.weight = (runningfireAnim.weight - 10 * Time.deltaTime);
        }
        // When the swing has fully played at full weight, the current weapon is restored through
        // weaponSwap with silentMode set to 1 first, and the melee weapon is hidden.
        if (meleeAnim.normalizedTime >= 1 && meleeAnim.weight == 1)
        {
            silentMode = 1;
            weaponSwap(weapon);
            myAnimation.Stop("melee");
            meleeWeaponRenderer.enabled = false;
            meleeing = false;
        }
        // Sidewalk scrolling and zombie spawning run only while the player is alive, no exit
        // sequence is active and demo mode is off. In exit sequence 2 or demo mode, only the
        // sidewalk keeps scrolling.
        if (!(health <= 0 || exitSequence != 0 || demoMode))
        {
            endlessSidewalk();
            spawnZombies();
            spawnZombies2();
        }
        else
        {
            if (exitSequence == 2 || demoMode == true)
            {
                endlessSidewalk();
            }
        }
        yield return null;
    }
    
    /// <summary>
    /// Moves the vehicle, whose transform is masterHouseList[6], toward negative x at gas units per
    /// second. While driving, the player moves with it. After the player leaves, it coasts while
    /// gas bleeds off at 6 per second; for example, gas 12 stops in 2 seconds.
    /// </summary>
    public virtual void animateCar()
    {
        int index;
        int zombieCount;
        GameObject[] zombieArray;
        Vector3 temporaryPosition;
        Vector3 temporaryPosition2;
        Vector3 temporaryPosition3;
        if (driving && !((gas <= 0)))
        {
            temporaryPosition = myTransform.position;
            temporaryPosition.x = myTransform.position.x - gas * Time.deltaTime;
            myTransform.position = temporaryPosition;
            temporaryPosition2 = masterHouseList[6].position;
            temporaryPosition2.x = masterHouseList[6].position.x - gas * Time.deltaTime;
            masterHouseList[6].position = temporaryPosition2;
        }
        else if (!driving && !((gas <= 0)))
        {
            temporaryPosition3 = masterHouseList[6].position;
            temporaryPosition3.x = masterHouseList[6].position.x - gas * Time.deltaTime;
            masterHouseList[6].position = temporaryPosition3;
            gas = (gas - Time.deltaTime * 6);
        }
        else
        {
            if (!driving && !((gas >= 0)))
            {
                // Gas that went below zero during coasting is clamped to 0, so the checks that
                // require gas above 0 stay false.
                gas = 0;
            }
        }
        // Any zombie whose x lies between vehicleFront and vehicleBack is hit for 10000 each frame
        // while gas is above 0, including while coasting.
        if (!((gas <= 0)))
        {
            index = 0;
            zombieArray = zombieList;
            zombieCount = zombieArray.Length;
            for (; index < zombieCount; index += 1)
            {
                if (zombieArray[index])
                {
                    if (zombieArray[index].transform.position.x > vehicleFront.position.x)
                    {
                        if (zombieArray[index].transform.position.x < vehicleBack.position.x)
                        {
                            otherScriptFireBullet = ((ZombieScript)(zombieArray[index]).GetComponent("ZombieScript"));
                            otherScriptFireBullet.dealDamage(10000, 2);
                        }
                    }
                }
            }
        }
        // The helicopter flag picks which loop sound plays. A sound starts only while driving with
        // gas above 0, and stops only once driving is false.
        if (!(helicopter))
        {
            if (!((gas <= 0)) && driving && !(engineLoopSound.isPlaying))
            {
                engineLoopSound.Play();
            }
            else
            {
                if ((engineLoopSound.isPlaying) && !driving)
                {
                    engineLoopSound.Stop();
                }
            }
        }
        else
        {
            if (!((gas <= 0)) && driving && !(helicopterSound.isPlaying))
            {
                helicopterSound.Play();
            }
            else
            {
                if ((helicopterSound.isPlaying) && !driving)
                {
                    helicopterSound.Stop();
                }
            }
        }
    }
    
    /// <summary>
    /// Returns the player to foot. It marks the door button as pressed, leaves indoors, stops the
    /// fire animation, re-enables the player renderer, faces scale 1 and plays the enter animation
    /// from its start.
    /// </summary>
    public virtual void ejectFromCar()
    {
        Vector3 temporaryScale;
        doorButton = 1;
        doorButtonReset = 0;
        indoors = false;
        myAnimation.Stop(("fire" + animset));
        if (driving)
        {
            // The door crossfades to idle only if the player was actually driving, before driving
            // is cleared.
            doorAnim.CrossFade("idle", 1f);
        }
        driving = false;
        myRenderer.enabled = true;
        // Reapplying the current skin restores its textures and stats. Because runSpeed and
        // meleeStrikeDelay already match the skin, the animation speed writes are skipped.
        switchSkin(playerSkin);
        temporaryScale = myTransform.localScale;
        temporaryScale.x = 1;
        myTransform.localScale = temporaryScale;
        enterAnim.enabled = true;
        enterAnim.normalizedTime = 0f;
        myAnimation.Play("enter" + animset);
    }
    
    /// <summary>
    /// Treats the held left mouse button as one touch, so fakeTouchCount is always 0 or 1 after a
    /// call. inputRay is updated only while the button is held.
    /// </summary>
    public virtual void fakeTouches()
    {
        fakeTouchCount = 0;
        if (Input.GetMouseButton(0))
        {
            inputRay = cameraCamera.ScreenPointToRay(Input.mousePosition);
            fakeTouchCount += 1;
        }
    }
    
    /// <summary>
    /// Runs at most once, when the camera's object is active. It nudges each of the four HUD corner
    /// anchors along x in 0.01 world-unit steps until it sits within 0.02 of the viewport's left or
    /// right edge.
    /// </summary>
    public virtual void HUDadjust()
    {
        Vector3 temporaryPosition;
        Vector3 temporaryPosition2;
        Vector3 temporaryPosition3;
        Vector3 temporaryPosition4;
        if (!(hudAdjusted) && cameraCamera.gameObject.active)
        {
            // The flag is set before the loops, so later calls do nothing even if the camera or
            // screen changes.
            hudAdjusted = true;
            // Each loop ends only when that corner's viewport x reaches the bound, meaning at most
            // 0.02 on the left and at least 0.98 on the right.
            for (; cameraCamera.WorldToViewportPoint(topLeftCorner.position).x > 0.02f; )
            {
                temporaryPosition = topLeftCorner.position;
                temporaryPosition.x = topLeftCorner.position.x + 0.01f;
                topLeftCorner.position = temporaryPosition;
            }
            for (; cameraCamera.WorldToViewportPoint(bottomLeftCorner.position).x > 0.02f; )
            {
                temporaryPosition2 = bottomLeftCorner.position;
                temporaryPosition2.x = bottomLeftCorner.position.x + 0.01f;
                bottomLeftCorner.position = temporaryPosition2;
            }
            for (; cameraCamera.WorldToViewportPoint(topRightCorner.position).x < 0.98f; )
            {
                temporaryPosition3 = topRightCorner.position;
                temporaryPosition3.x = topRightCorner.position.x - 0.01f;
                topRightCorner.position = temporaryPosition3;
            }
            for (; cameraCamera.WorldToViewportPoint(bottomRightCorner.position).x < 0.98f; )
            {
                temporaryPosition4 = bottomRightCorner.position;
                temporaryPosition4.x = bottomRightCorner.position.x - 0.01f;
                bottomRightCorner.position = temporaryPosition4;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
