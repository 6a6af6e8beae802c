/*
 * Sets up and resets the player character. Awake caches the transform, legacy Animation component
 * and body renderer, and gives each player clip a layer, wrap mode or blend mode. It also limits
 * the firing clips to parts of the skeleton and gives each on-screen button a BoxCollider.
 * gameStart then takes one of two paths. A normal game restores saved progress from PlayerPrefs
 * when a level is stored and builds a level; a demo forces a fixed starting kit and builds the
 * tutorial level. Both paths point the cached animation states at set 1, refresh the cash and ammo
 * displays and end by choosing a weapon through weaponSwap.
 */
using UnityEngine;
using UnityScript.Lang;
using Random = UnityEngine.Random;

[System.Serializable]
public partial class Playercontrol : MonoBehaviour
{
	public bool spawnSurvivor;
	public Transform[] masterHouseList;
	public int vehicleSpawnChance;
	public bool driving;
	public float gas;
	public Transform vehicleFront;
	public Transform vehicleBack;
	public bool helicopter;
	
	public AIcontrol AIScript;
	public Transform AITransform;
	public float meleeStrikeDelay = 0.32f;
	public int bonusMeleeDamage;
	public int critMod;
	public float bonusBulletDamage = 1;
	public float bonusExplosiveDamage = 1;
	public float bonusChainsawDamage = 1;
	public float bonusSustainedDamage = 1;
	public float damageIntake = 1.0f;
	public int bonusAmmoChance;
	public float bonusCash = 1.0f;
	private ZombieScript zombieBrainScript;
	
	
	
	private bool paused;
	private int pauseButton;
	public int controlScheme = 1;
	//
	//Playercontrol variables
	//
	public Renderer meleeWeaponRenderer;
	public Texture2D meleeWeapons1;
	public Texture2D meleeWeapons2;

	/// <summary>
	/// Awake fills this from the "melee" clip, so any value set in the Inspector is replaced at
	/// startup.
	/// </summary>
	public AnimationState meleeAnim;
	public int meleeButton;
	public bool meleeing;
	public int difficulty = 2;
	public int startingLives = 1;
	public int lives;
	public Renderer livesRenderer;
	public Transform livesDisplay;
	/// <summary>
	/// gameStart's demo path sets this to 1 before weaponSwap(1), and initializeWeapon sets it to 2
	/// before swapping to the saved weapon; weaponSwap decides what each value means.
	/// </summary>
	private int silentMode;
	public Transform pauseText;
	public Transform pauseFader;
	public bool godMode;
	public GameObject menuCamera;
	public GameObject menuFader;
	public TitleScreenManager menuScript;
	public bool demoMode;
	public int level = 1;
	public int zombiesKilled;
	public float rightLeftBias = 0.65f;
	public float hidingBonus = 3;
	public float undergroundZombies = 0.5f;
	public float maxSpawnDelay = 10;
	public float minSpawnDelay = 0.5f;
	public float spawnRateIncreasePerLevel = 0.5f;
	public float spawnRateRandomRange = 0.2f;
	public float minSpeed = 0.8f;
	public float speedIncreasePerLevel = 0.09f;
	public float speedRandomRange = 0.2f;
	public int minValue = 15;
	public int valueIncreasePerLevel = 5;
	public float valueRandomRange = 0.3f;
	public int minHealth = 10;
	public float healthIncreasePerLevel;
	public float healthRandomRange = 0.2f;
	public int minAttack = 5;
	public float attackIncreasePerLevel = 0.2f;
	public float minimumUndergroundDistance = 1.2f;
	public GameObject[] zombieList;
	public Transform[] dirtList;
	public Animation[] dirtAnimList;
	private int whichDirt;
	public Transform[] zombiePen;
	public ZombieScript[] zombieScripts;
	public Animation[] zombieAnims;
	public GameObject[] zombieObjects;
	public int nextZombie;
	/// <summary>
	/// These Inspector defaults (10 and 4) only last until a normal gameStart, which overwrites
	/// them with 4 and 6; the demo path leaves them as they are.
	/// </summary>
	public float spawnCooldown = 10;
	public float spawnCooldown2 = 4;
	public int cash;
	private int cashDisplayed = -1;
	/// <summary>
	/// UnityScript's dynamic Array, an untyped growable list, not a typed .NET collection.
	/// </summary>
	private Array lastUsedDigits = new Array();
	public Transform dollarSign;

//
//Player health
//
	public Transform healthBar1;
	public Transform healthBar2;
	public int health = 100;
	public int maxHealth = 100;
	private int lastDisplayedHealth = 100;
	private float healthBarFlash;
	public Transform wiper;
	public GameObject fader;
	
	public Texture2D zombieTextureNormal1;
	public Texture2D zombieTextureNormal2;
	public Texture2D zombieTextureFast1;
	public Texture2D zombieTextureFast2;
	public Texture2D zombieTextureSlow1;
	public Texture2D zombieTextureSlow2;
	public int playerSkin = 1;
	public Texture2D playerMeleeTexture;
	public Texture2D pistolTexture1;
	public Texture2D pistolTexture2;
	public Texture2D pistolTexture3;
	public Texture2D shotgunTexture1;
	public Texture2D shotgunTexture2;
	public Texture2D shotgunTexture3;
	public Texture2D automaticTexture1;
	public Texture2D automaticTexture2;
	public Texture2D automaticTexture3;
	public Texture2D automaticTexture3b;
	public Texture2D explosiveTexture1;
	public Texture2D explosiveTexture2;
	public Texture2D explosiveTexture3;
	public Texture2D sustainedTexture1;
	public Texture2D sustainedTexture2;
	public Texture2D sustainedTexture3;
	public Texture2D deadTexture;
	public Transform deathScreen;
	
	public Texture2D[] hickSkin;
	public Texture2D[] ninjaSkin;
	public Texture2D[] clownSkin;
	public Texture2D[] goreSkin;
	public Texture2D[] copSkin;
	public Texture2D[] docSkin;
	public Texture2D[] workerSkin;
	public Renderer bandana;
	public Renderer clownHair;
	public Renderer goredana;
	
	public Transform zombiePrefab;
//
//Buttons
//
	public int rightButton;
	public int leftButton;
	public int fireButton;
	public int weaponButton;
	public int doorButton;
	public int storeButton;
	public Transform store;
	
	
//
//Doors
//
	public Transform door;
	public Animation doorAnim;
	
	//
	// House Scripts
	//
	public bool indoors;
	public int housesWithCash = 50;
	public int houseCashBaseline = 30;
	public int houseCashScaling = 3;
	public float houseCashRandomRange = 0.2f;
	public int tier3AmmoChance = 15;
	public int tier2AmmoChance = 50;
	public int tier3MaxChance = 20;
	public int tier2MaxChance = 60;
	public float tier3AdjustmentPerLevel = 0.6f;
	public float tier2AdjustmentPerLevel = 0.6f;
	//
	//
	public float houseTimer;
	public float houseMinSpace = 12;
	public float houseMaxSpace = 15;
	public int housesPerLevel = 1;
	public Transform housePrefab1;
	public Transform housePrefab2;
	public Transform housePrefab3;
	public Transform housePrefab4;
	public Transform levelStart;
	public Transform levelEnd;
	Transform houseSpawn;
	Transform houseType;
	public Transform carPrefab;
	public Transform plowPrefab;
	public Transform emsPrefab;
	public Transform heliPrefab;
	
//
//Player
//

	public float runSpeed = 1.8f;
	/// <summary>
	/// Reset to 1 on both gameStart paths, so a modifier left over from a previous run does not
	/// carry into the new one.
	/// </summary>
	float playerSpeedMod = 1;
	private bool chainsawingSomething;
	
//
//Ammo panels and unlockables
//
	public Transform ammoText1;
	public Transform ammoText2;
	public Transform ammoText3;
	public Transform ammoText4;
	public Transform ammoText5;
	Array lastUsedAmmoDigits = new Array();
	bool weaponGreyOut;
	Transform oversizedGunIcon;
	public int pistol2Price = 500;
	public int pistol3Price = 800;
	public int shotgun1Price = 500;
	public int shotgun2Price = 1000;
	public int shotgun3Price = 1500;
	public int automatic1Price = 500;
	public int automatic2Price = 1000;
	public int automatic3Price = 1500;
	public int explosive1Price = 500;
	public int explosive2Price = 1000;
	public int explosive3Price = 1500;
	public int sustained1Price = 500;
	public int sustained2Price = 1000;
	public int sustained3Price = 1500;
	public int melee2Price = 650;
	public int melee3Price = 1100;
	public int medicPrice = 750;
	
	public Transform menuScreen;
	
	public Transform balloon1;
	public Transform balloon2;
	public Transform balloon3;
	public Transform balloon4;
	public Transform balloon5;
	public Transform balloon6;
	public Transform balloon7;
	public Transform balloon8;
	public Transform balloon9;
	public Transform balloon10;
	public Transform balloon11;

	
	
	
	
	

	
	public int ammoDisplayed = -1;

//
//Player ammo counters
//
	public int pistolAmmo = 100;
	public int shotgunAmmo = 50;
	public int automaticAmmo = 250;
	public int explosiveAmmo = 50;
	public int sustainedAmmo = 100;
//
//Weapon tiers
//
	public int weaponsOwned = 3;
	/// <summary>
	/// gameStart reads this to pick the body texture: 2 gives pistolTexture2, 3 gives
	/// pistolTexture3, and 1 or any other value falls back to pistolTexture1. The demo forces it to
	/// 1.
	/// </summary>
	public int pistolTier = 1;
	public int shotgunTier = 1;
	public int automaticTier = 1;
	public int explosiveTier = 1;
	public int sustainedTier = 1;
	public int meleeTier = 1;
	public int[] pistolDamage;
	public int[] shotgunDamage;
	public int[] automaticDamage;
	public int[] explosiveDamage;
	public int[] sustainedDamage;
	public float[] sustainedRange;
	public float[] automaticROF;
	
//
//Weapon variables
//		
	public int weapon = 1;
	public int animset = 1;
	private float fireCooldown;
	public bool autofire;
	private ZombieScript deleteAllZombiesTemp;

//
//Shell casings
//
	public Transform shellReference;
	public int whichShell = 1;
	public int whichShotty = 1;
	public int whichBlood = 1;
	public int whichBrain = 1;
	public int whichSpleen = 1;
	public int whichMeatPile = 1;
	public int whichPuddle = 1;
	public int whichLimb = 1;
	public int whichBonepile = 1;
	public int whichOrgan = 1;
	public int whichEyeball = 1;
	public Array shells = new Array();
	public Array shellsX = new Array();
	public Array shellsY = new Array();
	public Array shellsSpin = new Array();
	public Array shellsMaterial = new Array();

//
//Internal transforms and references
//	
	Transform myTransform;
	/// <summary>
	/// Cached in Awake so later code does not fetch these components again each time it needs them.
	/// </summary>
	Animation myAnimation;
	Renderer myRenderer;
	public Transform cameraTransform;
	public Camera cameraCamera;
	public Transform UI;
	public Transform rightButtonGraphic;
	public Transform leftButtonGraphic;
	public Transform greenButtonGraphic;
	public Transform redButtonGraphic;
	public Transform storeAnim1;
	public Transform storeAnim2;
	public Transform storeAnim3;
	public Transform storeAnim4;
	public Transform storeAnim5;
	public Transform storeAnim6;
	public Transform storeAnim7;
	
	int fakeTouchCount;
	
	public AudioSource weaponSwapSound;
	public AudioSource shotgun1Sound;
	public AudioSource shotgun2Sound;
	public AudioSource handgun1Sound;
	public AudioSource handgun1bSound;
	public AudioSource handgun2aSound;
	public AudioSource handgun2bSound;
	public AudioSource automatic1Sound;
	public AudioSource automatic1bSound;
	public AudioSource dryFireSound;
	public AudioSource zombieDeath1Sound;
	public AudioSource zombieDeath2Sound;
	public AudioSource door1Sound;
	public AudioSource moneySound;
	public AudioSource playerDeathSound;
	public AudioSource errorSound;
	public AudioSource punchSound1;
	public AudioSource punchSound2;
	public AudioSource minigun1Sound;
	public AudioSource explosionSound;
	public AudioSource splatSound;
	public AudioSource emergeSound;
	public AudioSource chainsawIdleSound;
	public AudioSource chainsawSound;
	public AudioSource decapSound;
	public AudioSource flamerStopSound;
	public AudioSource flamerLoopSound;
	public AudioSource flamerBurstSound;
	public AudioSource laserStopSound;
	public AudioSource laserLoopSound;
	public AudioSource laserBurstSound;
	public AudioSource deathOrganSound;
	public AudioSource swingSound;
	public AudioSource meleeHitSound;
	public AudioSource swordHitSound;
	public AudioSource engineStartSound;
	public AudioSource carDoorSound;
	public AudioSource engineLoopSound;
	public AudioSource peelOffSound;
	public AudioSource helicopterSound;
	public AudioSource heliTakeoffSound;
	
//
//Animations
//
	AnimationState idleAnim;
	AnimationState runAnim;
	AnimationState fireAnim;
	AnimationState runningfireAnim;
	AnimationState pingAnim;
	AnimationState enterAnim;


//
//Music toggle
//

public int soundToggler;
public int soundToggler2;
public AudioListener menuListener;
public AudioListener myListener;
public bool gameActive;
/// <summary>
/// Starts true; a normal gameStart sets it true again, while the demo path sets it false.
/// </summary>
bool introSequence = true;
public int exitSequence;
public bool autoPilot = true;

public Renderer levelClearTextRenderer;
public Animation levelClearTextAnimation;
	
	//Touch control variables
	int fireButtonReset = 1;
	int meleeButtonReset = 1;
	int weaponButtonReset = 1;
	int doorButtonReset = 1;
	int storeButtonReset = 1;
	HouseScript houseScriptTemp;
	Ray inputRay;
	RaycastHit inputHit;
	public LayerMask controlMask;
	public LayerMask pauseMask;
	
	public GameObject levelTextObject;
	public Renderer levelTextRenderer;
	Transform levelDigit1;
	Transform levelDigit2;
	Transform levelDigit3;
	public Transform level1;
	public Transform level2;
	public Transform level3;
	public Transform level4;
	public Transform level5;
	public Transform level6;
	public Transform level7;
	public Transform level8;
	public Transform level9;
	public Transform level0;
	
	public int[] fastZombieTable;
	public int[] slowZombieTable;
	int zombieTypeRoll;
	int zombieTypeLowBound;
	int zombieTypeHighBound;
	public Transform tempParticleTransform;
	GameObject closestZombie;
	float lastDistance = 1000;
	float thisDistance;
	ZombieScript otherScriptFireBullet;
	int damage;
	int damageType;
	float tempX;
	float tempY;
	float tempSpin;
	int tempMaterial;
	Transform tempSpawn;
	float angleCalc;
	public Transform sidewalk1;
	public Transform sidewalk2;
	
	string ammoString;
	string cashString;
	int tempAmmo;
	
	public Transform lootIconCash;
	public Transform lootIconPistol1;
	public Transform lootIconPistol2;
	public Transform lootIconPistol3;
	public Transform lootIconShotty1;
	public Transform lootIconShotty2;
	public Transform lootIconShotty3;
	public Transform lootIconAuto1;
	public Transform lootIconAuto2;
	public Transform lootIconAuto3;
	public Transform lootIconExplosive1;
	public Transform lootIconExplosive2;
	public Transform lootIconExplosive3;
	public Transform lootIconSustained1;
	public Transform lootIconSustained2;
	public Transform lootIconSustained3;
	public Transform animatedLootIcon;
	
	
	
	
	
	float explosionTimer = -1;
	public float explosionSpeed = 9;
	public Transform explosion;
	public Transform whiteFlash;
	public Transform laserRoot;
	public Renderer whiteFlashRenderer;
	public Renderer explosionRenderer;
	public Texture2D explosionTexture1;
	public Texture2D explosionTexture2;
	public Texture2D explosionTexture3;
	public Texture2D explosionTexture4;
	public Texture2D explosionTexture5;
	public Animation laserAnimation;
	public Transform shellCasingDepot;
	
	/// <summary>
	/// Awake adds one BoxCollider to each entry's GO, sized by its scale and centred on its
	/// centerPoint. An empty array adds none.
	/// </summary>
	public colliderAssignment[] buttons;
	public Transform topLeftCorner;
	public Transform topRightCorner;
	public Transform bottomLeftCorner;
	public Transform bottomRightCorner;
	private bool hudAdjusted;
	
	
	/// <summary>
	/// Caching, layering and collider setup all happen here, before gameStart, which relies on
	/// myAnimation and myRenderer already being assigned.
	/// </summary>
	public virtual void Awake(){
		myTransform = transform;
		myAnimation = animation;
		meleeAnim = myAnimation["melee"];
		idleAnim = myAnimation["idle1"];
		runAnim = myAnimation["run1"];
		fireAnim = myAnimation["fire1"];
		runningfireAnim = myAnimation["runningfire1"];
		pingAnim = myAnimation["ping1"];
		enterAnim = myAnimation["enter1"];
		// Gets the renderer of the child named "geometry"; gameStart swaps its main texture by
		// pistol tier, or to the first pistol texture in the demo.
		myRenderer = transform.Find("geometry").renderer;
		
		// Layer 10 is the highest layer set here, so the melee swing takes priority over run,
		// fire, ping, enter and death. ClampForever holds its last frame instead of snapping back,
		// and speed 1.6 plays it 60% faster.
		meleeAnim.layer = 10;
		meleeAnim.speed = 1.6f;
		meleeAnim.wrapMode = WrapMode.ClampForever;
		
		// Firing clips sit on layer 2, above the layer-1 run and idle loops, so a shot overrides
		// the base motion for the bones it animates.
		animation["runningfire1"].layer = 2;
		animation["runningfire2"].layer = 2;
		animation["runningfire3"].layer = 2;
		animation["runningfire4"].layer = 2;
		animation["runningfire5"].layer = 2;
		animation["runningfire6"].layer = 2;
		
		animation["fire1"].layer = 2;
		animation["fire2"].layer = 2;
		animation["fire3"].layer = 2;
		animation["fire4"].layer = 2;
		animation["fire5"].layer = 2;
		animation["fire6"].layer = 2;
		
		
		
		// Run and idle clips share the base layer 1 and loop, so whichever is playing keeps
		// cycling until another clip is crossfaded in.
		animation["run1"].layer = 1;
		animation["run1"].wrapMode = WrapMode.Loop;
		animation["run2"].layer = 1;
		animation["run2"].wrapMode = WrapMode.Loop;
		animation["run3"].layer = 1;
		animation["run3"].wrapMode = WrapMode.Loop;
		animation["run4"].layer = 1;
		animation["run4"].wrapMode = WrapMode.Loop;
		animation["run5"].layer = 1;
		animation["run5"].wrapMode = WrapMode.Loop;
		animation["run6"].layer = 1;
		animation["run6"].wrapMode = WrapMode.Loop;
		
		animation["idle1"].layer = 1;
		animation["idle1"].wrapMode = WrapMode.Loop;
		animation["idle2"].layer = 1;
		animation["idle2"].wrapMode = WrapMode.Loop;
		animation["idle3"].layer = 1;
		animation["idle3"].wrapMode = WrapMode.Loop;
		animation["idle4"].layer = 1;
		animation["idle4"].wrapMode = WrapMode.Loop;
		animation["idle5"].layer = 1;
		animation["idle5"].wrapMode = WrapMode.Loop;
		animation["idle6"].layer = 1;
		animation["idle6"].wrapMode = WrapMode.Loop;
		
		// Ping clips are additive on layer 3, so they add their motion to the current pose instead
		// of replacing it.
		animation["ping1"].layer = 3;
		animation["ping1"].blendMode = AnimationBlendMode.Additive;
		animation["ping2"].layer = 3;
		animation["ping2"].blendMode = AnimationBlendMode.Additive;
		animation["ping3"].layer = 3;
		animation["ping3"].blendMode = AnimationBlendMode.Additive;
		animation["ping4"].layer = 3;
		animation["ping4"].blendMode = AnimationBlendMode.Additive;
		animation["ping5"].layer = 3;
		animation["ping5"].blendMode = AnimationBlendMode.Additive;
		animation["ping6"].layer = 3;
		animation["ping6"].blendMode = AnimationBlendMode.Additive;
		
		// Limiting runningfire clips to the weaponarm subtree lets the legs keep playing the run
		// loop while the arm fires. Removing this would let the firing clip drive the whole body.
		Transform arm = transform.Find("Uberroot/weaponarm");
		animation["runningfire1"].AddMixingTransform(arm);
		animation["runningfire2"].AddMixingTransform(arm);
		animation["runningfire3"].AddMixingTransform(arm);
		animation["runningfire4"].AddMixingTransform(arm);
		animation["runningfire5"].AddMixingTransform(arm);
		animation["runningfire6"].AddMixingTransform(arm);
		
		
		// The standing fire clips are mixed from Uberroot, the root of the skeleton, so they cover
		// the whole hierarchy below it rather than just the arm.
		arm = transform.Find("Uberroot");
		animation["fire1"].AddMixingTransform(arm);
		animation["fire2"].AddMixingTransform(arm);
		animation["fire3"].AddMixingTransform(arm);
		animation["fire4"].AddMixingTransform(arm);
		animation["fire5"].AddMixingTransform(arm);
		animation["fire6"].AddMixingTransform(arm);
		
		// Enter clips use layer 4 and death uses layer 5, above firing and pings. Death clamps on
		// its last frame so the body stays down.
		animation["enter1"].layer = 4;
		animation["enter2"].layer = 4;
		animation["enter3"].layer = 4;
		animation["enter4"].layer = 4;
		animation["enter5"].layer = 4;
		animation["enter6"].layer = 4;
		animation["death"].layer = 5;
		animation["death"].wrapMode = WrapMode.ClampForever;
		
		//touch testing stuff
		
		BoxCollider tempCollider = null;
		
		// AddComponent with a string name returns a Component, hence the cast. A null entry or
		// null GO would throw here and stop the rest of Awake.
		for(int a = 0; a < buttons.Length; a++){
			tempCollider = (BoxCollider)buttons[a].GO.AddComponent("BoxCollider");
			tempCollider.size = buttons[a].scale;
			tempCollider.center = buttons[a].centerPoint;
		}
		
	}
	
	public virtual void gameStart(){
		// The death clip is ClampForever and would otherwise keep holding its final pose;
		// disabling it first lets a new game start from the normal clips.
		myAnimation["death"].enabled = false;
		if(demoMode != true){
			// PlayerPrefs.GetInt returns 0 when the key is absent, so load() is skipped when no
			// saved level exists and the Inspector values stand.
			if(PlayerPrefs.GetInt("level") != 0)
				load();
			// Runs after load() so a skin restored from the save is the one applied.
			switchSkin(playerSkin);
			
				HUDadjust();
			
			// Example: a save with pistolTier 3 ends up with pistolTexture3 on the body renderer,
			// and an unexpected value such as 0 falls through to pistolTexture1.
			if(pistolTier == 2)
				myRenderer.material.mainTexture = pistolTexture2;
			else if(pistolTier == 3)
				myRenderer.material.mainTexture = pistolTexture3;
			else
				myRenderer.material.mainTexture = pistolTexture1;	
			
			interpretDifficulty();
			// gameActive is set before the levelAnnounce coroutine starts and before the level is
			// generated.
			gameActive = true;
			StartCoroutine(levelAnnounce());
			cashDisplay();
			ammoDisplay();
			generateLevel();
			// weapon is set to 1 here, but initializeWeapon, called last, may switch it to the
			// saved weapon.
			weapon = 1;
			autoPilot = true;
			autofire = false;
			introSequence = true;
			exitSequence = 0;
			playerSpeedMod = 1;
			chainsawingSomething = false;
			
			//Game starting variables
			spawnCooldown = 4;
			spawnCooldown2 = 6;
			
			//Animations
			animset = 1;
			idleAnim = myAnimation["idle1"];
			runAnim = myAnimation["run1"];
			fireAnim = myAnimation["fire1"];
			runningfireAnim = myAnimation["runningfire1"];
			pingAnim = myAnimation["ping1"];
			enterAnim = myAnimation["enter1"];
			
			// Must stay after the resets above, because it can replace the weapon chosen at 636
			// with the saved one.
			initializeWeapon();
		}else if(demoMode == true){
			animset = 1;
			HUDadjust();
			idleAnim = myAnimation["idle1"];
			runAnim = myAnimation["run1"];
			fireAnim = myAnimation["fire1"];
			runningfireAnim = myAnimation["runningfire1"];
			pingAnim = myAnimation["ping1"];
			enterAnim = myAnimation["enter1"];
			
			// The demo ignores saved progress: it never calls load, switchSkin or
			// interpretDifficulty, and always starts with 100 health, 100 pistol and 20 shotgun
			// ammo, no cash, two weapons at tier 1.
			health = 100;
			pistolAmmo = 100;
			shotgunAmmo = 20;
			cash = 0;
			weapon = 1;
			weaponsOwned = 2;
			pistolTier = 1;
			shotgunTier = 1;
			autoPilot = true;
			autofire = false;
			// Unlike the normal path, the demo starts with introSequence off.
			introSequence = false;
			exitSequence = 0;
			playerSpeedMod = 1;
			chainsawingSomething = false;
			gameActive = true;
			cashDisplay();
			ammoDisplay();
			myRenderer.material.mainTexture = pistolTexture1;
			generateTutorialLevel();
			// Sets silentMode to 1 before the swap to weapon 1. The demo coroutine starts only
			// after the tutorial level is generated and the weapon is set.
			silentMode = 1;
			weaponSwap(1);
			StartCoroutine(demo());
			
		}
		
	}
	
	public virtual void initializeWeapon(){
		// Sets silentMode to 2 before any swap. If "lastWeapon" was never saved, GetInt returns 0,
		// no swap happens and weapon stays at the 1 set by gameStart.
		silentMode = 2;
		if(PlayerPrefs.GetInt("lastWeapon") != 0)
			weaponSwap(PlayerPrefs.GetInt("lastWeapon"));
		
	}
	
}
