/*
 * Runs one play of the game scene. Start picks the player copy that matches the saved control
 * mode, puts the key at a random spot, makes each clown evil with even odds, hides every clown and
 * applies saved options. Update then handles, in order, the end screen, the pause toggle, the
 * pistol cooldown and the clown stare timers. The public Report, pistol and visibility methods
 * change the same flags and arrays. Once an end flag is set, play stops and Update waits for a
 * click to load the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one play: the key's spot and the evil clowns are drawn at random, the saved options are
/// applied, and the flags below end the play or pause it.
/// </summary>
public class CH_GameManager : MonoBehaviour
{
    /// <summary>
    /// A value of 1 means touch controls. Any other value, or none saved, means desktop controls.
    /// </summary>
    public static string PlayerPrefsMobileControls = "MobileControls";

    public bool bIsGamePaused;
    public bool bIsPlayerDead;
    public bool bIsGameOver;
    public bool bIsGameCompleted;
    public bool bIsKeyPicked;
    public bool bIsPistolDrawn;
    public bool bIsShootAvailable;

    public CH_Player player;
    public CH_Key key;
    public Transform[] keySpots;
    public GameObject[] clowns;
    public CH_Target exitTarget;
    public CH_PauseMenu pauseMenu;
    public CH_OptionsMenu optionsMenu;

    public float fStabTime = 3f;
    public float fPistolReadyTime = 0.5f;
    public float fEndScreenTime = 1f;

    /// <summary>
    /// These arrays are indexed like clowns: entry i belongs to clowns[i].
    /// </summary>
    bool[] bIsClownEvil;
    float[] fClownSeenTime;
    float fPistolTimer;
    float fEndScreenTimer;
    CH_PlayerSoundManager playerSoundManager;

    public bool IsGameMobile()
    {
        return PlayerPrefs.GetInt(PlayerPrefsMobileControls) == 1;
    }

    void Start()
    {
        foreach (CH_Player p in FindObjectsOfType<CH_Player>())
        {
            // The last matching copy wins. If none matches, player keeps its inspector value.
            if (p.bIsForMobile == IsGameMobile())
            {
                player = p;
            }
        }
        playerSoundManager = player.GetComponent<CH_PlayerSoundManager>();

        // Random.Range with ints excludes the maximum, so the index covers 0 to Length − 1.
        key.transform.position = keySpots[Random.Range(0, keySpots.Length)].position;

        bIsClownEvil = new bool[clowns.Length];
        fClownSeenTime = new float[clowns.Length];
        for (int i = 0; i < clowns.Length; i++)
        {
            // Range(0, 2) gives 0 or 1, so each clown is evil with about even odds.
            bIsClownEvil[i] = Random.Range(0, 2) == 1;
            SetClownVisibility(i, false);
        }

        ApplyOptions();

        if (!IsGameMobile())
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }

    /// <summary>
    /// The effects switched are those of the player copy in play.
    /// </summary>
    void ApplyOptions()
    {
        CH_OptionsMenu o = optionsMenu;
        bool bMobile = IsGameMobile();

        o.PrefsUpdate();
        Enable(o.toggleBloom, bMobile ? o.bloomMobile1 : o.bloom1, bMobile ? o.bloomMobile2 : o.bloom2);
        Enable(o.toggleNoise, bMobile ? o.noiseMobile1 : o.noise1, bMobile ? o.noiseMobile2 : o.noise2);
        Enable(o.toggleContrast, bMobile ? o.contrastMobile1 : o.contrast1, bMobile ? o.contrastMobile2 : o.contrast2);
        Enable(o.toggleObscruance, bMobile ? o.ssObscuranceMobile1 : o.ssObscurance1, bMobile ? o.ssObscuranceMobile2 : o.ssObscurance2);
        Enable(o.toggleOcclusion, bMobile ? o.ssOcclusionMobile1 : o.ssOcclusion1, bMobile ? o.ssOcclusionMobile2 : o.ssOcclusion2);

        o.mouseLook.sensitivityX = o.sliderValue;
        o.mouseLook.sensitivityY = o.sliderValue;
    }

    static void Enable(bool bEnabled, MonoBehaviour effect1, MonoBehaviour effect2)
    {
        effect1.enabled = bEnabled;
        effect2.enabled = bEnabled;
    }

    void Update()
    {
        // Once play has ended, Update does nothing but wait for the click that leaves the scene.
        if (bIsGameCompleted || bIsPlayerDead || bIsGameOver)
        {
            // The end screen stays a moment, so a click meant for the play doesn't skip it.
            fEndScreenTimer += Time.deltaTime;

            // With fEndScreenTime at 1, clicks in the first second are ignored. The timer is not
            // reset, because a fresh manager comes with the reloaded scene.
            if (fEndScreenTimer > fEndScreenTime && Input.GetMouseButtonDown(0))
            {
                // The ad scene is loaded when WillWeBotherPlayer returns true; otherwise Game
                // reloads for a new play.
                SceneManager.LoadScene(CH_IHS_Ad.WillWeBotherPlayer() ? "IHS_Ad" : "Game");
            }
            return;
        }

        if (A_InputManagerBase.IsEscapeButtonPressed())
        {
            if (bIsGamePaused)
            {
                UnpauseGame();
            }
            else
            {
                PauseGame();
            }
        }

        // The escape check comes before this return, so escape can still unpause a paused game.
        if (bIsGamePaused)
        {
            return;
        }

        // Counts down the timer set by DrawPistol and Shoot; shooting becomes available once it
        // reaches zero, for example 0.5 s after a draw.
        if (bIsPistolDrawn && !bIsShootAvailable)
        {
            fPistolTimer -= Time.deltaTime;
            bIsShootAvailable = fPistolTimer <= 0;
        }

        // With touch controls, neither mouse button is read here.
        if (!IsGameMobile())
        {
            if (Input.GetMouseButtonDown(1))
            {
                if (bIsPistolDrawn)
                {
                    UndrawPistol();
                }
                else
                {
                    DrawPistol();
                }
            }
            else if (bIsPistolDrawn && Input.GetButtonDown("Fire1"))
            {
                Shoot();
            }
        }

        for (int i = 0; i < clowns.Length; i++)
        {
            // A destroyed clown tests false, so it counts as out of sight. Sight means the
            // renderer is enabled, as set by SetClownVisibility.
            bool bInSight = clowns[i] && clowns[i].GetComponent<Renderer>().enabled;
            // Leaving sight resets the time to 0, so only unbroken sight counts. With fStabTime at
            // 3, an evil clown kills after more than 3 s in view.
            fClownSeenTime[i] = bInSight ? fClownSeenTime[i] + Time.deltaTime : 0;

            if (bIsClownEvil[i] && fClownSeenTime[i] > fStabTime)
            {
                player.Die();
                bIsPlayerDead = true;
                // Returning ends the frame's checks, so only one death is reported.
                return;
            }
        }
    }

    public void DrawPistol()
    {
        bIsPistolDrawn = true;
        fPistolTimer = fPistolReadyTime;
        playerSoundManager.PlayPistolDrawSound();
    }

    public void UndrawPistol()
    {
        bIsPistolDrawn = false;
        bIsShootAvailable = false;
        playerSoundManager.PlayPistolDrawSound();
    }

    /// <summary>
    /// Fires along the player's view; an evil clown hit is gone, an innocent one ends the play.
    /// </summary>
    public void Shoot()
    {
        if (!bIsShootAvailable)
        {
            return;
        }

        playerSoundManager.PlayShootSound();
        bIsShootAvailable = false;
        // A shot clears readiness and restarts the cooldown, so shots come at least
        // fPistolReadyTime apart.
        fPistolTimer = fPistolReadyTime;

        RaycastHit hit;
        // The ray starts at the player's position and follows its facing, with no distance limit.
        if (!Physics.Raycast(player.transform.position, player.transform.forward, out hit))
        {
            return;
        }

        // The hit is matched by the collider's name; -1 means it was not a clown.
        int cId = GetClownIdFromName(hit.collider.name);
        if (cId != -1)
        {
            Destroy(clowns[cId]);
            // An evil clown hit is removed and play goes on; hitting an innocent one ends the
            // play.
            bIsGameOver = !bIsClownEvil[cId];
        }
    }

    public void ReportKeyPick()
    {
        bIsKeyPicked = true;
    }

    public void ReportTargetTouch(CH_Target target)
    {
        if (bIsGamePaused || bIsGameCompleted || bIsPlayerDead || bIsGameOver)
        {
            return;
        }

        // Without the key, the exit is just another target to walk to.
        if (target == exitTarget && bIsKeyPicked)
        {
            bIsGameCompleted = true;
        }
        else
        {
            player.StartMovingToTarget(target);
        }
    }

    public int GetClownIdFromName(string sName)
    {
        // FindIndex gives -1 when no clown has that name.
        return System.Array.FindIndex(clowns, c => c.name == sName);
    }

    public void SetClownVisibility(int cId, bool bVisible)
    {
        clowns[cId].GetComponent<Renderer>().enabled = bVisible;
    }

    public void PauseGame()
    {
        bIsGamePaused = true;
        // With timeScale at 0, deltaTime is 0, so the stare, pistol and end-screen timers stop.
        Time.timeScale = 0;

        // Touch controls show the pause menu. Desktop frees the cursor and shows the options menu
        // instead.
        if (IsGameMobile())
        {
            pauseMenu.enabled = true;
            return;
        }

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        optionsMenu.enabled = true;
    }

    public void UnpauseGame()
    {
        bIsGamePaused = false;
        Time.timeScale = 1;
        // Both menus are switched off, whichever one was shown.
        pauseMenu.enabled = false;
        optionsMenu.enabled = false;

        if (!IsGameMobile())
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
