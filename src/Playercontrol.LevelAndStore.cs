/*
 * Builds the playable strip for the player's partial class: a random row of reward houses with an
 * optional vehicle, a fixed tutorial layout, or the store, each placed relative to the player's x
 * position. generateLevel spawns each house to the left of the previous one and stores them in
 * masterHouseList, then moves the levelStart and levelEnd markers around them. Store purchases in
 * buyStuff change cash, weapon tiers, ammo and weaponsOwned, then call cashDisplay, updateStore
 * and save in that order, so the shown icons and the saved values follow each purchase. save and
 * load share PlayerPrefs key names, and weaponsOwned gates both store offers and ammo rewards.
 */
using System;
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
	public virtual void generateLevel()
	{
		int roll = default(int);
		string reward = "cash";
		// cashValue is only reassigned on cash rolls, so an ammo house receives the cash value
		// left over from the last cash house, or 50.
		int cashValue = 50;
		HouseScript houseScript = null;
		for (int i = 0; i < housesPerLevel; i = checked(i + 1))
		{
			// Int Range excludes its upper bound, so this gives 1 to 4 and each of the four
			// prefabs is equally likely; houseType is always set.
			roll = UnityEngine.Random.Range(1, 5);
			if (roll == 1)
			{
				houseType = housePrefab1;
			}
			else if (roll == 2)
			{
				houseType = housePrefab2;
			}
			else if (roll == 3)
			{
				houseType = housePrefab3;
			}
			else if (roll == 4)
			{
				houseType = housePrefab4;
			}
			roll = UnityEngine.Random.Range(1, 101);
			// The roll is 1 to 100, and a house pays cash when it is below housesWithCash minus
			// level; with 60 and level 10, rolls 1 to 49 pay cash (49%). Higher levels shift
			// houses toward ammo, and once the difference is 1 or less no house pays cash.
			if (roll < checked(housesWithCash - level))
			{
				reward = "cash";
				// Cash is (houseCashBaseline + level * houseCashScaling) * bonusCash, scaled by a
				// random factor. For example, a baseline of 20, level 3, scaling 5, bonusCash 1
				// and range 0.2 give 35 * 0.8 to 1.2, so 28 to 42 after rounding.
				cashValue = Mathf.RoundToInt((float)checked(houseCashBaseline + level * houseCashScaling) * bonusCash * UnityEngine.Random.Range(1f - houseCashRandomRange, 1f + houseCashRandomRange));
			}
			else
			{
				// Range's int upper bound is exclusive, so this picks a weapon slot from 1 to
				// weaponsOwned; a slot above 5 falls through and keeps the previous reward.
				roll = UnityEngine.Random.Range(1, checked(weaponsOwned + 1));
				if (roll == 1)
				{
					reward = "pistolAmmo";
					// At level L, pistol ammo is swapped for another weapon's ammo on L-1 of 25
					// rolls. This never happens at level 1 and always happens from level 26, and
					// only when more than one weapon is owned.
					roll = UnityEngine.Random.Range(1, 26);
					if (roll < level && weaponsOwned > 1)
					{
						// This gives 1 to weaponsOwned-1. With five weapons the results map to
						// shotgun, auto, sustained, sustained; with four, to shotgun, auto, auto;
						// with two, always to shotgun. Explosive ammo is never picked here.
						roll = UnityEngine.Random.Range(1, weaponsOwned);
						if (roll == 1)
						{
							reward = "shottyAmmo";
						}
						else if (roll == 2)
						{
							reward = "autoAmmo";
						}
						else if (roll == 3 && weaponsOwned == 5)
						{
							reward = "sustainedAmmo";
						}
						else if (roll == 3)
						{
							reward = "autoAmmo";
						}
						else if (roll == 4 && weaponsOwned == 5)
						{
							reward = "sustainedAmmo";
						}
					}
				}
				else if (roll == 2)
				{
					reward = "shottyAmmo";
				}
				else if (roll == 3)
				{
					reward = "autoAmmo";
				}
				else if (roll == 4)
				{
					reward = "explosiveAmmo";
				}
				else if (roll == 5)
				{
					reward = "sustainedAmmo";
				}
				roll = UnityEngine.Random.Range(1, 101);
				// The tier 3 threshold is tested first and the tier 2 threshold uses the same
				// roll, so tier 2 only takes rolls between the two thresholds. For example,
				// thresholds of 10 and 40 give tier 3 for rolls 1 to 9, tier 2 for 10 to 39, and
				// tier 1 for the rest.
				if (roll < Mathf.Clamp((float)checked(bonusAmmoChance + tier3AmmoChance) + (float)level * tier3AdjustmentPerLevel, 0f, tier3MaxChance + bonusAmmoChance))
				{
					// The tier digit is appended to the reward name, for example "shottyAmmo2",
					// and HouseScript receives that combined string.
					reward = reward + "3";
				}
				else if (roll < Mathf.Clamp((float)checked(bonusAmmoChance + tier2AmmoChance) + (float)level * tier2AdjustmentPerLevel, 0f, tier2MaxChance + bonusAmmoChance))
				{
					reward = reward + "2";
				}
				else
				{
					reward = reward + "1";
				}
			}
			// The first house is offset from the player and each later one from the previous
			// house, so houses run toward lower x. After the loop, houseSpawn holds the last
			// house, which the levelEnd placement relies on.
			if (i == 0)
			{
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(houseType, new Vector3(myTransform.position.x - UnityEngine.Random.Range(houseMinSpace, houseMaxSpace), 0.05536f, -1.5624f), Quaternion.identity);
			}
			else
			{
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(houseType, new Vector3(houseSpawn.position.x - UnityEngine.Random.Range(houseMinSpace, houseMaxSpace), 0.05536f, -1.5624f), Quaternion.identity);
			}
			masterHouseList[i] = houseSpawn;
			// Each house prefab must carry a HouseScript, because its reward and cashValue are
			// written straight away.
			houseScript = (HouseScript)houseSpawn.gameObject.GetComponent(typeof(HouseScript));
			houseScript.reward = reward;
			houseScript.cashValue = cashValue;
			// Rolls 1 to 5 out of 100 give a 5% survivor chance, and only from level 3 on.
			if (UnityEngine.Random.Range(1, 101) <= 5 && level > 2)
			{
				houseScript.survivor = true;
			}
		}
		levelStart.position = new Vector3(myTransform.position.x, levelStart.position.y, levelStart.position.z);
		// The level ends 10 units past the last house in the direction the houses run.
		levelEnd.position = new Vector3(houseSpawn.position.x - 10f, levelEnd.position.y, levelEnd.position.z);
		roll = UnityEngine.Random.Range(1, 101);
		// godMode forces a vehicle. Otherwise the chance starts from the saved vehicleSpawnChance
		// and grows by 10 after each level without one; for example, 0, then 10, then 20 give 0%,
		// 9% and 19%, because the test is strictly less than.
		if (roll < vehicleSpawnChance || godMode)
		{
			helicopter = false;
			// The four vehicle types are equally likely. Each uses its own z depth, and helicopter
			// is true only for the heli.
			roll = UnityEngine.Random.Range(1, 5);
			if (roll == 1)
			{
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(carPrefab, new Vector3(myTransform.position.x - UnityEngine.Random.Range(5f, 15f), 0f, 0.208958f), Quaternion.identity);
			}
			else if (roll == 2)
			{
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(plowPrefab, new Vector3(myTransform.position.x - UnityEngine.Random.Range(5f, 15f), 0f, 0.3101053f), Quaternion.identity);
			}
			else if (roll == 3)
			{
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(emsPrefab, new Vector3(myTransform.position.x - UnityEngine.Random.Range(5f, 15f), 0f, 0.26f), Quaternion.identity);
			}
			else if (roll == 4)
			{
				helicopter = true;
				houseSpawn = (Transform)UnityEngine.Object.Instantiate(heliPrefab, new Vector3(myTransform.position.x - UnityEngine.Random.Range(5f, 15f), 0f, 0.2973014f), Quaternion.identity);
			}
			// The vehicle shares masterHouseList with the houses and uses the fixed index 6 rather
			// than one after the last house.
			masterHouseList[6] = houseSpawn;
			// These are child transforms named "front" and "back" on the spawned vehicle prefab.
			vehicleFront = houseSpawn.Find("front");
			vehicleBack = houseSpawn.Find("back");
			// After a vehicle spawns the chance drops to zero, so the next level cannot roll one
			// unless godMode is on.
			vehicleSpawnChance = 0;
		}
		else
		{
			vehicleSpawnChance = checked(vehicleSpawnChance + 10);
		}
	}

	/// <summary>
	/// The tutorial has a single cash house 12 units left of the player worth 35. levelEnd is set
	/// 1000 units away, and masterHouseList and vehicles are left untouched.
	/// </summary>
	public virtual void generateTutorialLevel()
	{
		houseSpawn = (Transform)UnityEngine.Object.Instantiate(housePrefab1, new Vector3(myTransform.position.x - 12f, 0.05536f, -1.5624f), Quaternion.identity);
		HouseScript houseScript = null;
		houseScript = (HouseScript)houseSpawn.gameObject.GetComponent(typeof(HouseScript));
		houseScript.reward = "cash";
		houseScript.cashValue = 35;
		levelStart.position = new Vector3(myTransform.position.x + 10f, levelStart.position.y, levelStart.position.z);
		levelEnd.position = new Vector3(myTransform.position.x - 1000f, levelEnd.position.y, levelEnd.position.z);
	}

	/// <summary>
	/// Places the store 5 units left of the player, with the start and end markers on either side,
	/// then shows the icons for the current tiers.
	/// </summary>
	public virtual void generateStore()
	{
		levelEnd.position = new Vector3(myTransform.position.x - 11f, levelEnd.position.y, levelEnd.position.z);
		levelStart.position = new Vector3(myTransform.position.x + 3.5f, levelStart.position.y, levelStart.position.z);
		store.position = new Vector3(myTransform.position.x - 5f, 0.1075f, -1.4f);
		updateStore();
	}

	public virtual void updateStore()
	{
		// Every store icon is first dropped to y -4, then only the one offer per slot is raised to
		// y 0. Icon names are "slot", then the slot number, then a tier digit, the same names that
		// buyStuff matches.
		GameObject[] storeIcons = GameObject.FindGameObjectsWithTag("storeIcon");
		for (int i = 0; i < storeIcons.Length; i = checked(i + 1))
		{
			storeIcons[i].transform.localPosition = new Vector3(storeIcons[i].transform.localPosition.x, -4f, storeIcons[i].transform.localPosition.z);
		}
		Transform icon = null;
		if (pistolTier < 3)
		{
			// The pistol icon uses the tier itself rather than tier+1: tier 1 shows slot11 and
			// tier 2 shows slot12. At tier 3, slot12 stays raised and buying it refills ammo.
			icon = store.Find("ROOT/slot1Anim/slot1" + pistolTier);
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (pistolTier == 3)
		{
			icon = store.Find("ROOT/slot1Anim/slot12");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		// Melee icons live under a separate storeAddendum path. Tier 1 offers slot71 and tier 2
		// offers slot72; higher tiers raise no melee icon.
		if (meleeTier == 1)
		{
			icon = store.Find("storeAddendum/ROOT/slot7Anim/slot71");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (meleeTier == 2)
		{
			icon = store.Find("storeAddendum/ROOT/slot7Anim/slot72");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		if (shotgunTier < 3)
		{
			// Tier 0 shows slot21 to buy the shotgun and tiers 1 and 2 show the next upgrade. At
			// tier 3, slot23 remains as the ammo refill.
			icon = store.Find("ROOT/slot2Anim/slot2" + checked(shotgunTier + 1));
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (shotgunTier == 3)
		{
			icon = store.Find("ROOT/slot2Anim/slot23");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		// Unlock order is enforced here: automatic appears with at least 2 weapons owned,
		// explosive with 3 and sustained with 4. A maxed tier still shows its refill icon
		// regardless.
		if (automaticTier < 3 && weaponsOwned >= 2)
		{
			icon = store.Find("ROOT/slot3Anim/slot3" + checked(automaticTier + 1));
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (automaticTier == 3)
		{
			icon = store.Find("ROOT/slot3Anim/slot33");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		if (explosiveTier < 3 && weaponsOwned >= 3)
		{
			icon = store.Find("ROOT/slot4Anim/slot4" + checked(explosiveTier + 1));
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (explosiveTier == 3)
		{
			icon = store.Find("ROOT/slot4Anim/slot43");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		// With skin 7 the sustained weapon has a single purchase. Tier 0 offers slot51, and tier 1
		// jumps straight to slot53, which buyStuff then treats as an ammo refill.
		if (playerSkin != 7)
		{
			if (sustainedTier < 3 && weaponsOwned >= 4)
			{
				icon = store.Find("ROOT/slot5Anim/slot5" + checked(sustainedTier + 1));
				icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
			}
			else if (sustainedTier == 3)
			{
				icon = store.Find("ROOT/slot5Anim/slot53");
				icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
			}
		}
		else if (sustainedTier == 0 && weaponsOwned >= 4)
		{
			icon = store.Find("ROOT/slot5Anim/slot51");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		else if (sustainedTier == 1)
		{
			icon = store.Find("ROOT/slot5Anim/slot53");
			icon.localPosition = new Vector3(icon.localPosition.x, 0f, icon.localPosition.z);
		}
		// Each ammo text is turned to 0 degrees around y only when its slot's icon is the ammo
		// refill, and to 180 otherwise.
		if (pistolTier == 3)
		{
			ammoText1.eulerAngles = new Vector3(ammoText1.eulerAngles.x, 0f, ammoText1.eulerAngles.z);
		}
		else
		{
			ammoText1.eulerAngles = new Vector3(ammoText1.eulerAngles.x, 180f, ammoText1.eulerAngles.z);
		}
		if (shotgunTier == 3)
		{
			ammoText2.eulerAngles = new Vector3(ammoText2.eulerAngles.x, 0f, ammoText2.eulerAngles.z);
		}
		else
		{
			ammoText2.eulerAngles = new Vector3(ammoText2.eulerAngles.x, 180f, ammoText2.eulerAngles.z);
		}
		if (automaticTier == 3)
		{
			ammoText3.eulerAngles = new Vector3(ammoText3.eulerAngles.x, 0f, ammoText3.eulerAngles.z);
		}
		else
		{
			ammoText3.eulerAngles = new Vector3(ammoText3.eulerAngles.x, 180f, ammoText3.eulerAngles.z);
		}
		if (explosiveTier == 3)
		{
			ammoText4.eulerAngles = new Vector3(ammoText4.eulerAngles.x, 0f, ammoText4.eulerAngles.z);
		}
		else
		{
			ammoText4.eulerAngles = new Vector3(ammoText4.eulerAngles.x, 180f, ammoText4.eulerAngles.z);
		}
		// This mirrors the refill condition in buyStuff's slot53 branch.
		if (sustainedTier == 3 || (sustainedTier == 1 && playerSkin == 7))
		{
			ammoText5.eulerAngles = new Vector3(ammoText5.eulerAngles.x, 0f, ammoText5.eulerAngles.z);
		}
		else
		{
			ammoText5.eulerAngles = new Vector3(ammoText5.eulerAngles.x, 180f, ammoText5.eulerAngles.z);
		}
	}

	/// <summary>
	/// Every key written here must match load().
	/// </summary>
	public virtual void save()
	{
		// buyStuff calls save after every attempt, including failed ones, so these values are
		// rewritten on each store click.
		PlayerPrefs.SetInt("vehicleSpawnChance", vehicleSpawnChance);
		PlayerPrefs.SetInt("savedDifficulty", difficulty);
		PlayerPrefs.SetInt("pistolAmmo", pistolAmmo);
		PlayerPrefs.SetInt("shotgunAmmo", shotgunAmmo);
		PlayerPrefs.SetInt("automaticAmmo", automaticAmmo);
		PlayerPrefs.SetInt("explosiveAmmo", explosiveAmmo);
		PlayerPrefs.SetInt("sustainedAmmo", sustainedAmmo);
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("zombiesKilled", zombiesKilled);
		PlayerPrefs.SetInt("cash", cash);
		PlayerPrefs.SetInt("health", health);
		PlayerPrefs.SetInt("maxHealth", maxHealth);
		PlayerPrefs.SetInt("weaponsOwned", weaponsOwned);
		PlayerPrefs.SetInt("pistolTier", pistolTier);
		PlayerPrefs.SetInt("shotgunTier", shotgunTier);
		PlayerPrefs.SetInt("automaticTier", automaticTier);
		PlayerPrefs.SetInt("explosiveTier", explosiveTier);
		PlayerPrefs.SetInt("sustainedTier", sustainedTier);
		PlayerPrefs.SetInt("meleeTier", meleeTier);
		PlayerPrefs.SetInt("lives", lives);
		PlayerPrefs.SetInt("lastWeapon", weapon);
		PlayerPrefs.SetInt("skin", playerSkin);
	}

	public virtual void load()
	{
		// GetInt returns 0 for keys that were never saved, so a fresh profile loads all zeros
		// apart from the fixes below.
		vehicleSpawnChance = PlayerPrefs.GetInt("vehicleSpawnChance");
		difficulty = PlayerPrefs.GetInt("savedDifficulty");
		playerSkin = PlayerPrefs.GetInt("skin");
		pistolAmmo = PlayerPrefs.GetInt("pistolAmmo");
		shotgunAmmo = PlayerPrefs.GetInt("shotgunAmmo");
		automaticAmmo = PlayerPrefs.GetInt("automaticAmmo");
		explosiveAmmo = PlayerPrefs.GetInt("explosiveAmmo");
		sustainedAmmo = PlayerPrefs.GetInt("sustainedAmmo");
		level = PlayerPrefs.GetInt("level");
		zombiesKilled = PlayerPrefs.GetInt("zombiesKilled");
		cash = PlayerPrefs.GetInt("cash");
		health = PlayerPrefs.GetInt("health");
		maxHealth = PlayerPrefs.GetInt("maxHealth");
		weaponsOwned = PlayerPrefs.GetInt("weaponsOwned");
		pistolTier = PlayerPrefs.GetInt("pistolTier");
		shotgunTier = PlayerPrefs.GetInt("shotgunTier");
		automaticTier = PlayerPrefs.GetInt("automaticTier");
		explosiveTier = PlayerPrefs.GetInt("explosiveTier");
		sustainedTier = PlayerPrefs.GetInt("sustainedTier");
		meleeTier = PlayerPrefs.GetInt("meleeTier");
		// A melee tier of 0 becomes 1, the lowest tier that updateStore and buyStuff handle.
		if (meleeTier == 0)
		{
			meleeTier = 1;
		}
		lives = PlayerPrefs.GetInt("lives");
		// Only negative lives are reset to 1; a saved or missing value of 0 stays 0.
		if (lives < 0)
		{
			lives = 1;
		}
	}

	/// <summary>
	/// The clicked icon is matched by its GameObject name and only the first branch that matches
	/// and is affordable runs. An unknown name, too little cash, or a medic click at full health
	/// falls to the error branch.
	/// </summary>
	public virtual void buyStuff(Transform icon)
	{
		if (godMode)
		{
			// Setting cash to 9999 before the checks makes every item affordable in godMode.
			cash = 9999;
		}
		if (icon.gameObject.name == "slot11" && pistol2Price <= cash)
		{
			cash = checked(cash - pistol2Price);
			pistolTier = checked(pistolTier + 1);
			// Pistol and melee upgrades leave weaponsOwned alone. The first tier of shotgun,
			// automatic, explosive and sustained each add one, which unlocks the next store slot
			// and widens the ammo reward rolls in generateLevel.
			weaponSwap(1);
			moneySound.Play();
			storeAnim1.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot12" && pistol3Price <= cash)
		{
			cash = checked(cash - pistol3Price);
			// slot12 does double duty: below tier 3 it upgrades, and at tier 3 it adds 100 ammo
			// capped at 999, so 950 becomes 999 rather than 1050.
			if (pistolTier != 3)
			{
				pistolTier = checked(pistolTier + 1);
			}
			else if (pistolTier == 3)
			{
				pistolAmmo = checked(pistolAmmo + 100);
				if (pistolAmmo > 999)
				{
					pistolAmmo = 999;
				}
			}
			weaponSwap(1);
			moneySound.Play();
			storeAnim1.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot21" && shotgun1Price <= cash)
		{
			cash = checked(cash - shotgun1Price);
			shotgunTier = checked(shotgunTier + 1);
			weaponsOwned = checked(weaponsOwned + 1);
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot22" && shotgun2Price <= cash)
		{
			cash = checked(cash - shotgun2Price);
			shotgunTier = checked(shotgunTier + 1);
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot23" && shotgun3Price <= cash)
		{
			cash = checked(cash - shotgun3Price);
			if (shotgunTier != 3)
			{
				shotgunTier = checked(shotgunTier + 1);
			}
			else if (shotgunTier == 3)
			{
				// Shotgun and explosive refills add 25 and the others add 100, all with the same
				// 999 cap.
				shotgunAmmo = checked(shotgunAmmo + 25);
				if (shotgunAmmo > 999)
				{
					shotgunAmmo = 999;
				}
			}
			weaponSwap(2);
			moneySound.Play();
			storeAnim2.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot31" && automatic1Price <= cash)
		{
			cash = checked(cash - automatic1Price);
			automaticTier = checked(automaticTier + 1);
			weaponsOwned = checked(weaponsOwned + 1);
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot32" && automatic2Price <= cash)
		{
			cash = checked(cash - automatic2Price);
			automaticTier = checked(automaticTier + 1);
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot33" && automatic3Price <= cash)
		{
			cash = checked(cash - automatic3Price);
			if (automaticTier != 3)
			{
				automaticTier = checked(automaticTier + 1);
			}
			else if (automaticTier == 3)
			{
				automaticAmmo = checked(automaticAmmo + 100);
				if (automaticAmmo > 999)
				{
					automaticAmmo = 999;
				}
			}
			weaponSwap(3);
			moneySound.Play();
			storeAnim3.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot41" && explosive1Price <= cash)
		{
			cash = checked(cash - explosive1Price);
			explosiveTier = checked(explosiveTier + 1);
			weaponsOwned = checked(weaponsOwned + 1);
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot42" && explosive2Price <= cash)
		{
			cash = checked(cash - explosive2Price);
			explosiveTier = checked(explosiveTier + 1);
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot43" && explosive3Price <= cash)
		{
			cash = checked(cash - explosive3Price);
			if (explosiveTier != 3)
			{
				explosiveTier = checked(explosiveTier + 1);
			}
			else if (explosiveTier == 3)
			{
				explosiveAmmo = checked(explosiveAmmo + 25);
				if (explosiveAmmo > 999)
				{
					explosiveAmmo = 999;
				}
			}
			weaponSwap(4);
			moneySound.Play();
			storeAnim4.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot51" && sustained1Price <= cash)
		{
			cash = checked(cash - sustained1Price);
			sustainedTier = checked(sustainedTier + 1);
			weaponsOwned = checked(weaponsOwned + 1);
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot52" && sustained2Price <= cash)
		{
			cash = checked(cash - sustained2Price);
			sustainedTier = checked(sustainedTier + 1);
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot53" && sustained3Price <= cash)
		{
			cash = checked(cash - sustained3Price);
			// With skin 7 at tier 1, slot53 gives ammo instead of a tier, which matches the icon
			// updateStore raises for that case.
			if (sustainedTier != 3 && playerSkin != 7)
			{
				sustainedTier = checked(sustainedTier + 1);
			}
			else if (sustainedTier == 3 || (sustainedTier == 1 && playerSkin == 7))
			{
				sustainedAmmo = checked(sustainedAmmo + 100);
				if (sustainedAmmo > 999)
				{
					sustainedAmmo = 999;
				}
			}
			weaponSwap(5);
			moneySound.Play();
			storeAnim5.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot6" && medicPrice <= cash && health != maxHealth)
		{
			cash = checked(cash - medicPrice);
			health = maxHealth;
			moneySound.Play();
			storeAnim6.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot71" && melee2Price <= cash)
		{
			cash = checked(cash - melee2Price);
			// Melee upgrades change only meleeTier and call no weaponSwap.
			meleeTier = checked(meleeTier + 1);
			moneySound.Play();
			storeAnim7.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else if (icon.gameObject.name == "slot72" && melee3Price <= cash)
		{
			cash = checked(cash - melee3Price);
			meleeTier = checked(meleeTier + 1);
			moneySound.Play();
			storeAnim7.localScale = new Vector3(1.4f, 1.4f, 1.4f);
		}
		else
		{
			// On failure, the icon's parent is scaled up instead of a slot animation, and the
			// error sound plays.
			icon.parent.localScale = new Vector3(1.4f, 1.4f, 1.4f);
			errorSound.Play();
		}
		// The cash display is refreshed before updateStore reads the new tiers, and the result is
		// then persisted.
		cashDisplay();
		updateStore();
		save();
	}

	/// <summary>
	/// Resets explosionTimer, places the explosion and white flash at the player's x plus offset on
	/// y 0, applies the given scale, restores the first explosion texture, and sets both materials
	/// to full alpha.
	/// </summary>
	public virtual void generateExplosion(Vector3 scale, float offset)
	{
		explosionTimer = 0f;
		explosion.localScale = scale;
		explosion.position = new Vector3(myTransform.position.x + offset, explosion.position.y, explosion.position.z);
		// The second write zeroes y while keeping the x just set and the existing z.
		explosion.position = new Vector3(explosion.position.x, 0, explosion.position.z);
		explosionRenderer.material.mainTexture = explosionTexture1;
		explosionRenderer.material.color = new Color(explosionRenderer.material.color.r, explosionRenderer.material.color.g, explosionRenderer.material.color.b, 1f);
		whiteFlash.position = new Vector3(myTransform.position.x + offset, whiteFlash.position.y, whiteFlash.position.z);
		whiteFlash.position = new Vector3(whiteFlash.position.x, 0, whiteFlash.position.z);
		whiteFlashRenderer.material.color = new Color(whiteFlashRenderer.material.color.r, whiteFlashRenderer.material.color.g, whiteFlashRenderer.material.color.b, 1f);
	}

	/// <summary>
	/// Starts resetZombie with no delay on each of the first 20 zombieObjects. The coroutine runs
	/// on each zombie's own ZombieScript, so every entry up to index 19 must exist and carry one.
	/// </summary>
	public virtual void deleteAllZombies()
	{
		int i = 0;
		for (; i < 20; i = checked(i + 1))
		{
			deleteAllZombiesTemp = (ZombieScript)zombieObjects[i].GetComponent(typeof(ZombieScript));
			deleteAllZombiesTemp.StartCoroutine(deleteAllZombiesTemp.resetZombie(0f));
		}
	}
}
