/*
 * Draws the in-game IMGUI overlay: the damage flash, the score counter for the active level
 * object, the pause dialog and the game-over screen. OnGUI is the hub. While playerHealth is above
 * zero it calls DrawGamePlayGUI when not paused and DrawPauseDialog when paused. State is shared
 * through static fields. Score is compared with the active level's target, and reaching it sets
 * GUIController.LevelComplete for GUIController's Update to act on. The pause button or Escape
 * sets isPause, and the dialog's buttons clear it and restore timeScale and audio.
 */
using System.Collections;
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    private void Update()
    {
    }

    private void Start()
    {
        // Static fields keep their values across LoadLevel, so the flags, score and health are
        // reset on each scene start.
        isAds = true;
        isRedarShowing = false;
        levelClearEscPressed = false;
        score = 0;
        loadResources();
        // 10000 is the untouched full-health value, and OnGUI checks for exactly this number to
        // choose how it scales the bar.
        playerHealth = 10000f;
        loadResources();
        currentHealth = 100f;
        // Bar size and position are fractions of SH. On a 1080-pixel-high screen the bar is 358.56
        // wide and 46.44 high.
        btnHealthWidth = SH * 0.332f;
        btnHealthHeight = SH * 0.043f;
        btnHealthX = SH * 0.12f;
        btnHealthY = SH * 0.048f;
        isPause = false;
    }

    /// <summary>
    /// Clears the shared attack2 flag after 0.7 seconds, which ends the damage overlay.
    /// WaitForSeconds uses scaled time, so the wait stalls while timeScale is 0.
    /// </summary>
    private IEnumerator delayDamage()
    {
        yield return new WaitForSeconds(0.7f);
        MarineTroopHitDownToRun.attack2 = false;
        yield break;
    }

    private void loadResources()
    {
        // Resources.Load returns null when no asset by that name sits in a Resources folder, and
        // the as cast keeps that null instead of throwing.
        texPause = Resources.Load("Pause") as Texture;
        clockBG = Resources.Load("clockBG") as Texture;
        clockFG = Resources.Load("clockFG") as Texture;
        texBG = Resources.Load("texBG") as Texture;
        // This replaces any texture assigned to the public zoomTex in the inspector.
        zoomTex = Resources.Load("texzoom") as Texture;
    }

    private void ShowAdds()
    {
        isDeathAds = false;
    }

    private void OnGUI()
    {
        GUI.skin = guiSkin;
        // Font sizes follow screen width with integer division. A 1920-pixel width gives 48 for
        // style 2 and 192 for style 3.
        guiSkin.customStyles[2].fontSize = Screen.width / 40;
        guiSkin.customStyles[3].fontSize = Screen.width / 10;
        if (MarineTroopHitDownToRun.attack2)
		{
			// OnGUI can run more than once per frame, so each call while attack2 is true starts
			// another delayDamage. The earliest to finish clears the flag.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), damage);
			StartCoroutine(delayDamage());
		}
        if (!isPause && playerHealth > 0f)
        {
            GUI.depth = 0;
            DrawGamePlayGUI();
            // Drawn only while the static isTextureFireZoom is false. The fire texture is a fixed
            // 200 by 200 pixels anchored to the lower-right area.
            if (!isTextureFireZoom)
            {
                GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200f, 200f), shootTex);
                GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex, guiSkin.customStyles[0]);
            }
        }
        if (isPause && playerHealth > 0f)
        {
            DrawPauseDialog();
        }
        guiSkin.customStyles[1].fontSize = Screen.width / 30;
        if (playerHealth > 0f)
        {
            // Bar width is the health fraction times the bar width, divided by 1.23. At the
            // untouched 10000 it uses currentHealth 100 over 100, so 358.56 / 1.23 gives about
            // 291.5. After damage, health is taken out of 10000, so 5000 gives about 145.8.
            if (playerHealth == 10000f)
            {
                this.newBarWidth = this.currentHealth / 100f * this.btnHealthWidth / 1.23f;
            }
            else
            {
                this.currentHealth = playerHealth;
                this.newBarWidth = this.currentHealth / 10000f * this.btnHealthWidth / 1.23f;
            }
            
        }
        // While the static gamefals is true, the game-over screen is drawn on every OnGUI call, on
        // top of anything drawn above, until one of its buttons clears the flag.
        if (gamefals)
        {
            gamestop = true;
            if (isDeathAds)
            {
                isDeathAds = false;
            }
            print("Player Health Down");
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score becomes
            // the best. Save writes it out at once.
            if (score > PlayerPrefs.GetInt("bestScore"))
            {
                bestScore = score;
                PlayerPrefs.SetInt("bestScore", bestScore);
                PlayerPrefs.Save();
            }
            GUI.DrawTexture(new Rect(0f, 0f, SW, SH), texBG);
            GUI.DrawTexture(new Rect(SW * 0.2f, SH * 0.25f, SW * 0.55f, SH * 0.6f), levelCleared);
            // Both button dimensions come from screen height, so the shape holds across aspect
            // ratios. A 1080-pixel height gives 237.6 by 151.2.
            if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.5f, Screen.height * 0.22f, Screen.height * 0.14f), string.Empty, guiSkin.customStyles[4]))
            {
                Time.timeScale = 1f;
                gamefals = false;
                gamestop = false;
                // timeScale is global and persists across scene loads, so it is restored before
                // the current scene reloads.
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.5f, Screen.height * 0.22f, Screen.height * 0.14f), string.Empty, guiSkin.customStyles[6]))
            {
                Time.timeScale = 1f;
                gamefals = false;
                // Scene 0 is the same scene that GUIController.Menu loads.
                Application.LoadLevel(0);
                gamestop = false;
            }
        }
    }

    /// <summary>
    /// Returns early while paused or dead, and otherwise only writes a debug log.
    /// </summary>
    private void DrawHealthBar()
    {
        if (isPause || playerHealth <= 0f)
        {
            return;
        }
        Debug.Log("helth kam ho jai");
    }

    private void DrawPauseDialog()
    {
        // Runs on every OnGUI call while paused, so these writes and the slider sizing repeat on
        // each call. The full-screen ad is the exception: the isAds guard requests it once per
        // pause.
        isGamePaused = true;
        isRedarShowing = true;
        isHideCrossOver = false;
        isReadarShow = true;
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
        GUI.DrawTexture(new Rect(SW * 0.001f, SH * 0.001f, SW, SH), gamePause);
        if (isPause)
        {
            // A timeScale of 0 halts scaled-time movement and WaitForSeconds coroutines.
            // AudioListener.pause silences audio until one of the buttons below clears it.
            Time.timeScale = 0f;
        }
        AudioListener.pause = true;
        if (isAds)
        {
            Debug.Log("Test ads");
            isAds = false;
            Admanager.ShowAdmobFull();
        }
        // Resume: clears every pause-related flag and restores time and audio without reloading.
        if (GUI.Button(new Rect(SW * 0.17f, SH * 0.61f, SW * 0.2f, SH * 0.13f), string.Empty, guiSkin.customStyles[4]))
        {
            isAds = true;
            AudioListener.pause = false;
            isReadarShow = false;
            isGamePaused = false;
            isPause = false;
            Time.timeScale = 1f;
            isRedarShowing = false;
            isHideCrossOver = false; 
        }
        if(GUI.Button(new Rect(SW * 0.39f, SH * 0.61f, SW * 0.2f, SH * 0.13f), string.Empty, guiSkin.customStyles[5]))
		{
            isAds = true;
            AudioListener.pause = false;
			Time.timeScale = 1f;
            isGamePaused = false;
            isRedarShowing = false;
            isReadarShow = false;
            // Load only switches on the handheld activity indicator. Its zero-second wait does not
            // hold back the LoadLevel call below.
            StartCoroutine(Load());
			isPause = false;
            print("Restart");
            isHideCrossOver = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(SW * 0.61f, SH * 0.61f, SW * 0.2f, SH * 0.13f), string.Empty, guiSkin.customStyles[6]))
		{
            isAds = true;
            AudioListener.pause = false;
            isReadarShow = false;
            Time.timeScale = 1f;
            isRedarShowing = false;
            isGamePaused = false;
			StartCoroutine(Load());
            isHideCrossOver = false;
            isPause = false;
            Application.LoadLevel(0);
		}
    }

    private void DrawGamePlayGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.01f, Screen.width * 0.17f, Screen.height * 0.08f), gameLevel);
        // Each level object has a kill target: 5 for levels 1 and 2, 10 for levels 3 to 6, 15 for
        // levels 7 to 9 and 20 for level 10. When the active object's score reaches its target,
        // the score resets to 0 and GUIController.LevelComplete is raised.
        if (level1.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/5", this.guiSkin.customStyles[1]);
            if (score >= 5)
            {
                print("Level 1 Completed");
                score = 0;
                // GUIController polls this flag in its Update, then freezes time and shows its
                // completion panel.
                GUIController.LevelComplete = true;
            }
        }
        if (level2.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/5", this.guiSkin.customStyles[1]);
            if (score >= 5)
            {
                print("Level 2 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level3.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/10", this.guiSkin.customStyles[1]);
            if (score >= 10)
            {
                print("Level 3 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level4.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/10", this.guiSkin.customStyles[1]);
            if (score >= 10){
                print("Level 4 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level5.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/10", this.guiSkin.customStyles[1]);
            if (score >= 10)
            {
                print("Level 5 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level6.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/10", this.guiSkin.customStyles[1]);
            if (score >= 10)
            {
                print("Level 6 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level7.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/15", this.guiSkin.customStyles[1]);
            if (score >= 15)
            {
                print("Level 7 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level8.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/15", this.guiSkin.customStyles[1]);
            if (score >= 15)
            {
                print("Level 8 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level9.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/15", this.guiSkin.customStyles[1]);
            if (score >= 15)
            {
                print("Level 9 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        if (level10.activeSelf)
        {
            GUI.Label(new Rect(SW * 0.37f, SH * 0.001f, SW * 0.35f, SH * 0.1f), "Animals:" + score + "/20", this.guiSkin.customStyles[1]);
            if (score >= 20)
            {
                print("Level 10 Completed");
                score = 0;
                GUIController.LevelComplete = true;
            }
        }
        // Escape counts as the pause button. GetKeyDown stays true for the whole frame, so every
        // OnGUI call in that frame sees it.
        if (GUI.Button(new Rect(SW * 0.88f, SH * 0.035f, SW * 0.1f, SH * 0.15f), string.Empty, guiSkin.customStyles[2]) || Input.GetKeyDown(KeyCode.Escape))
		{
			isPause = true;
            isHideCrossOver = true;
		}
    }

    /// <summary>
    /// Shows the large activity indicator. The zero-second wait yields once, then the coroutine
    /// ends without stopping the indicator.
    /// </summary>
    private IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
	}

    private int timeReload;

    /// <summary>
    /// Read when the component is created, so SW and SH keep that screen size and do not follow
    /// later resizes or rotations.
    /// </summary>
    private float SW = Screen.width;

    private float SH = Screen.height;

    public int counttexture;

    public static bool gamestop;
    public static bool gamefals;

    private float clockFGMaxWidth;

    private float currentHealth;

    /// <summary>
    /// Static, so it outlives the scene. Start sets it back to 10000 on each load.
    /// </summary>
    public static float playerHealth = 10000f;

    public static bool isGameOver = true;

    public static bool isGamePaused;

    public static bool isSnipper;

    public static bool isReadarShow;

    public GameObject level1;

    public GameObject level2;

    public GameObject level3;

    public GameObject level4;

    public GameObject level5;

    public GameObject level6;

    public GameObject level7;

    public GameObject level8;

    public GameObject level9;

    public GameObject level10;

    public Texture damage;

    public Texture bghealth;

    /// <summary>
    /// Static, so other scripts can raise it. It is zeroed in Start and whenever a level target is
    /// met.
    /// </summary>
    public static int score;

    private int bestScore;

    public Texture gameLevel;

    public bool isDeathAds = true;

    /// <summary>
    /// Set by the pause button or Escape and cleared by any of the dialog's three buttons. It
    /// selects between the play HUD and the pause dialog in OnGUI.
    /// </summary>
    public static bool isPause;

    public GameObject heliActive;

    public GUISkin guiSkin;

    private Texture texPause;

    private Texture clockBG;

    private Texture texScore;

    private Texture texBest;

    private Texture clockFG;

    private Texture texBG;

    public Texture gameOver;

    public Texture gamePause;

    public Texture shootTex;

    public Texture zoomTex;

    public Texture texLevel1;

    public Texture levelCleared;

    public Texture texSnipper;

    public Texture snipper;

    public static bool isTextureFireZoom;

    private float btnHealthX;

    private float btnHealthY;

    private float btnHealthWidth;

    private float btnHealthHeight;

    private float newBarWidth;

    public static bool levelClearEscPressed;

    public static AndroidJavaClass pluginClassP;


    public static AndroidJavaObject jObjectP;

    public MarineTroopHitDownToRun marinetroop;

    public static bool isHideCrossOver;

    public static bool isRedarShowing;

    public static bool isAds;
}
