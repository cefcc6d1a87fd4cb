/*
 * Drives the in-level combat HUD: a heat gauge that limits machine-gun fire, missile firing, and
 * buttons that spend medikits, armor and missiles from the store manager's inventory. It registers
 * itself with GameController in Awake, then in Start reads the inventory counts and the player's
 * WeaponController. After that, the fire button's press and release handlers set canFire, and
 * Update polls it each frame to either fire on a fixed interval or cool the gauge. Trying to spend
 * an item with none left sets Time.timeScale to 0 and shows the out-of-inventory popup until
 * ExitPOPUP resumes time. switchWeapon toggles which weapon model and fire button are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : BaseUI {

    public Image ref_machineGunHeater;
    public Image ref_missileGunLoader;

    /// <summary>
    /// Set by OnPressedState and cleared on release or weapon switch; Update fires only while it is
    /// true.
    /// </summary>
    private bool canFire;
    private bool isMachineHot;
    private bool isMissileLoaded;
    private float fireTimer;

    private WeaponController ref_playerWeapons;

    public StoreManager ref_store;

    public GameObject ref_outOfInventoryPOPUP;

    public Transform[] ref_missleBtnPOs;    //1st position is out , 2nd position is in
    public Transform[] ref_machineBtnPOs;   //1st position is in , 2nd position is out

    public Transform ref_missleBtn;
    public Transform ref_machineBtn;

    public GameObject[] ref_weaponsList;    //0th index is Machine Gun and 1st is missile
    public GameObject[] ref_weaponsBtns;

    private bool isMachineActive = true;

    Color ref_green;

    /// <summary>
    /// Cached inventory counts mirrored into the three Text labels; the store manager holds the
    /// real values.
    /// </summary>
    private int mediCount;
    private int armorCount;
    private int missileCount;

    public Text ref_healthText;
    public Text ref_armorText;
    public Text ref_missilesText;

    /// <summary>
    /// Cleared on every frame the trigger is not held; it is not set true anywhere in this class.
    /// </summary>
    public bool canMuzzleON = false;

    /// <summary>
    /// Free missiles for the current level, added on top of the stored air strike count and spent
    /// before it.
    /// </summary>
    int basic_Missiles;

    public GameObject ref_StoreRoot;

    public GameObject ref_crosshair;



    void Awake()
    {
        // Registering in Awake makes the reference available before any Start method runs.
        Singleton<GameController>.Instance.ref_UIController = this;
    }

	// Use this for initialization
	void Start () {

        mediCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMediPackCount() : 0;
        ref_healthText.text = mediCount.ToString();

        // The armor count is read from the store's missile counter, and consumeArmor spends from
        // that same counter.
        armorCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMissileCount() : 0;
        ref_armorText.text = armorCount.ToString();

        //if level is less than 3 basic missiles (3) available for tutorial
        if (Singleton<GameController>.Instance.SelectedLevel <= 3)
        {
            basic_Missiles = 3;
        }
        else
        {
            basic_Missiles = 0;
        }



        // A null store manager yields 0 even on early levels, because the basic missiles are only
        // added in the non-null branch. Example: level 2 with 4 stored air strikes shows 7.
        missileCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetAirStrikeCount() + basic_Missiles : 0;
        ref_missilesText.text = missileCount.ToString();


        isMissileLoaded = true;
        isMachineHot = false;
        canFire = false;

        Singleton<GameController>.Instance.ref_UIController = this;
        ref_playerWeapons = Singleton<GameController>.Instance.ref_sceneController.ref_weaponController;

        ref_green = new Color32(18, 173, 42, 255);

        ref_machineGunHeater.color = ref_green;

        InvokeRepeating("hideBanner", 5.0f, 3.0f);
	}



    void hideBanner()
    {
    }

    /// <summary>
    /// Re-reads all three counts from the store manager and refreshes the labels, keeping the
    /// current basic missile allowance rather than recomputing it from the level.
    /// </summary>
    public void UpdateInventory()
    {
        mediCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMediPackCount() : 0;
        ref_healthText.text = mediCount.ToString();

        armorCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMissileCount() : 0;
        ref_armorText.text = armorCount.ToString();


        missileCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetAirStrikeCount() + basic_Missiles : 0;
        ref_missilesText.text = missileCount.ToString();
    }

    public void enableStoreRoot()   //this is called when gun is hitted;
    {
        ref_StoreRoot.SetActive(true);
    }

	// Update is called once per frame
	void Update () {

        // While the button is held, the gauge only drains through machineFire and is recoloured;
        // while released it refills by 0.006 per frame, so an empty gauge takes about 167 frames
        // to fill.
        if (canFire)
        {
            // Above 0.7 is green, 0.4 to 0.7 yellow, below 0.4 red; a value exactly at 0.4 or 0.7
            // keeps the current colour. Red is only applied while firing, and green only while
            // cooling.
            if (ref_machineGunHeater.fillAmount < 0.7f && ref_machineGunHeater.fillAmount > 0.4f)
            {
                ref_machineGunHeater.color = Color.yellow;

            }
            else if (ref_machineGunHeater.fillAmount < 0.4f)
            {
                ref_machineGunHeater.color = Color.red;
            }

            // Checked before the timer is reset below, so this only runs on a frame where more
            // than 0.296 s has already passed since the last shot or press.
            if (Time.time - fireTimer > 0.296f)
            {
                Singleton<GameController>.Instance.ref_sceneController.zoomGun();
            }

            // At most one shot per 0.28 s; the timer is reset even after the level is completed,
            // when no shot is taken.
            if (Time.time - fireTimer > 0.28f)
            {
                if (!Singleton<GameController>.Instance.ref_sceneController.isGameCompleted)
                {
                    machineFire();
                }
                fireTimer = Time.time;

            }


        }
        else
        {
            canMuzzleON = false;
            // Added per frame rather than scaled by elapsed time, so the cooling speed follows the
            // frame rate.
            ref_machineGunHeater.fillAmount = ref_machineGunHeater.fillAmount + 0.006f;

            if (ref_machineGunHeater.fillAmount > 0.7f)
            {
                ref_machineGunHeater.color = ref_green;

            }
            else if (ref_machineGunHeater.fillAmount > 0.4f && ref_machineGunHeater.fillAmount < 0.7f)
            {
                ref_machineGunHeater.color = Color.yellow;
            }


        }
	}

    /// <summary>
    /// Selects WeaponController slot 0 for missiles; this numbering differs from ref_weaponsList,
    /// where index 0 is the machine gun.
    /// </summary>
    public void rocketFire() 
    {
        ref_playerWeapons.CurrentWeapon = 0;
        ref_playerWeapons.LaunchWeapon();
    }

    public void machineFire()
    {

        // Each shot costs 0.035 of the gauge. From full, that allows about 28 shots, roughly 7.8 s
        // of continuous fire at the 0.28 s interval, before the 0.02 floor stops firing.
        if (ref_machineGunHeater.fillAmount > 0.02f)
        {
            Singleton<GameController>.Instance.ref_MuzzleON.MuzzleEnable();
            ref_machineGunHeater.fillAmount = ref_machineGunHeater.fillAmount - 0.035f;
            Singleton<GameController>.Instance.sounds.canHear = true;
            ref_playerWeapons.CurrentWeapon = 1;
            ref_playerWeapons.LaunchWeapon();
        }
        else
        {
            // canHear makes the empty-magazine sound play once per dry spell; a successful shot
            // sets it again.
            if (Singleton<GameController>.Instance.sounds.canHear)
            {
                Singleton<GameController>.Instance.sounds.gunMagzineEmepty();
                Singleton<GameController>.Instance.sounds.canHear = false;
            }

        }
       
    }

    /// <summary>
    /// Starting the timer at the press delays the first shot by 0.28 s.
    /// </summary>
    public void OnPressedState()
    {
        canFire = true;
        fireTimer = Time.time;
    }

    public void OnReleaseState()
    {
        // Releasing also undoes any zoom that Update applied while the button was held.
        Singleton<GameController>.Instance.ref_sceneController.resetGunZoom();
        canFire = false;
    }

    public void PauseClick()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }

        Singleton<GameController>.Instance.ref_sceneController.LevelPauseWindow();

        IntegrationManager.Instance.GamePausePanel();
    }

    public void ExitPOPUP()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }

        // Resumes the time that the consume methods paused when they opened this popup.
        Time.timeScale = 1;
        ref_outOfInventoryPOPUP.SetActive(false);
    }

    public void consumeMediKit()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }


        // Re-read from the store on each press rather than using the cached value; a null store
        // gives 0 and opens the popup.
        mediCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMediPackCount() : 0;

        if (mediCount > 0)
        {
            // Spends one kit, restores player health, then refreshes the label from the store's
            // new count.
            Singleton<GameController>.Instance.ref_storeManger.GiveMediPack(-1);
            Singleton<GameController>.Instance.playerHealth.resetPlayerHealth();
            mediCount = Singleton<GameController>.Instance.ref_storeManger.GetMediPackCount();
            ref_healthText.text = mediCount.ToString();
        }
        else
        {
            Time.timeScale = 0;
            ref_outOfInventoryPOPUP.SetActive(true);
        }
    }

    public void consumeArmor()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }

        // Same flow as consumeMediKit, but it restores armor and spends from the store's missile
        // counter.
        armorCount = Singleton<GameController>.Instance.ref_storeManger != null ? Singleton<GameController>.Instance.ref_storeManger.GetMissileCount() : 0;

        if (armorCount > 0)
        {
            Singleton<GameController>.Instance.ref_storeManger.GiveMissile(-1);
            Singleton<GameController>.Instance.playerHealth.resetArmorHealth();
            armorCount = Singleton<GameController>.Instance.ref_storeManger.GetMissileCount();
            ref_armorText.text = armorCount.ToString();
        }
        else
        {
            Time.timeScale = 0;
            ref_outOfInventoryPOPUP.SetActive(true);
        }

    }

    public void consumeMissiles()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }

        // Unlike the other consume methods, this uses the cached missileCount instead of
        // re-reading the store. Basic missiles are spent first: with 2 basic and 4 stored,
        // successive presses show 5, 4, then 3, 2, 1 and 0 as air strikes are spent.
        if (missileCount > 0)
        {
            if (basic_Missiles > 0)
            {
                basic_Missiles--;
                missileCount = Singleton<GameController>.Instance.ref_storeManger.GetAirStrikeCount() + basic_Missiles;
                ref_missilesText.text = missileCount.ToString();
            }
            else
            {
                Singleton<GameController>.Instance.ref_storeManger.GiveAirStrike(-1);
                missileCount = Singleton<GameController>.Instance.ref_storeManger.GetAirStrikeCount();
                ref_missilesText.text = missileCount.ToString();
            }


            rocketFire();
        }
        else
        {
            Time.timeScale = 0;
            ref_outOfInventoryPOPUP.SetActive(true);
        }
    }



    public void switchWeapon()
    {
        //play switch weapon sound
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }

        // Firing is stopped and zoom reset, so a held trigger does not continue into the new
        // weapon.
        Singleton<GameController>.Instance.ref_sceneController.resetGunZoom();

        canFire = false;

        // isMachineActive starts true. Each call hides one model with a reverse tween, shows the
        // other with a forward tween, and swaps the visible fire button.
        if (isMachineActive)
        {
            //switch to missile
            ref_weaponsList[0].GetComponent<MeshRenderer>().enabled = false;
            ref_weaponsList[0].GetComponent<TweenRotation>().PlayReverse();

            ref_weaponsList[1].GetComponent<MeshRenderer>().enabled = true;
            ref_weaponsList[1].GetComponent<TweenRotation>().PlayForward();

            ref_weaponsBtns[0].SetActive(false);
            ref_weaponsBtns[1].SetActive(true);
        }
        else
        {
            //switch to machine
            ref_weaponsList[0].GetComponent<MeshRenderer>().enabled = true;
            ref_weaponsList[0].GetComponent<TweenRotation>().PlayForward();

            ref_weaponsList[1].GetComponent<MeshRenderer>().enabled = false;
            ref_weaponsList[1].GetComponent<TweenRotation>().PlayReverse();

            ref_weaponsBtns[1].SetActive(false);

            ref_weaponsBtns[0].SetActive(true);
            ref_weaponsBtns[1].SetActive(false);

        }


        // Flipped last, so the branch above acts on the state before the switch.
        isMachineActive = !isMachineActive;
    }

}
