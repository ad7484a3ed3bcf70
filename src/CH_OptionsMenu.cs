/*
 * Draws an options screen on every OnGUI pass: a mouse-sensitivity slider, five on/off buttons for
 * image effects, Turkish and English language buttons, and either Resume and Quit or a single Back
 * button. Each change is written to PlayerPrefs straight away. When bInGame is set, the change is
 * also pushed into the live MouseLook and effect components. PrefsUpdate loads the saved values
 * into the fields the screen draws from. Sensitivity is saved as a fraction of MAX_SLIDER_VALUE
 * but held in sliderValue as the scaled number. Positions come from the screen centre, centreGap
 * and the A_UiBase helpers X, Y, ScaledRect and FontSize.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;


public class CH_OptionsMenu : A_UiBase
{
    /// <summary>
    /// Refilled on each language button press with the CH_Walltext objects present at that moment,
    /// so objects created later are not in it.
    /// </summary>
    private CH_Walltext[] walltexts;
    /// <summary>
    /// Selects in-game behaviour: Resume and Quit replace Back, and changes are applied to
    /// mouseLook and the effect components as well as saved to PlayerPrefs.
    /// </summary>
    public bool bInGame;

    public GUIStyle gsButton;

    public GUIStyle gsSliderBG;
    public GUIStyle gsSliderThumb;
    public GUIStyle gsTextMouse;
    public GUIStyle gsTextBloom;
    public GUIStyle gsTextNoise;
    public GUIStyle gsTextContrast;
    public GUIStyle gsTextObscruance;
    public GUIStyle gsTextOcclusion;

    public GUIStyle gsToggleOn;
    public GUIStyle gsToggleOff;

    public GUIStyle gsBloom;
    public GUIStyle gsNoise;
    public GUIStyle gsContrast;
    public GUIStyle gsObscruance;
    public GUIStyle gsOcclusion;

    public GUIStyle gsTurkishOn;
    public GUIStyle gsTurkishOff;
    public GUIStyle gsEnglishOn;
    public GUIStyle gsEnglishOff;
    public GUIStyle gsForTurkish;
    public GUIStyle gsForEnglish;

    public GUIStyle gsText;

    CH_GameManager gm;

    public Texture texBackGround;

    public MouseLook mouseLook;

    /// <summary>
    /// The toggle buttons enable or disable these components directly, so they must be assigned
    /// wherever bInGame is true; noise1 is touched on every noise press, in game or not.
    /// </summary>
    public BloomOptimized bloom1;
    public BloomOptimized bloom2;
    public BloomOptimized bloomMobile1;
    public BloomOptimized bloomMobile2;

    public NoiseAndScratches noise1;
    public NoiseAndScratches noise2;
    public NoiseAndScratches noiseMobile1;
    public NoiseAndScratches noiseMobile2;

    public ContrastStretch contrast1;
    public ContrastStretch contrast2;
    public ContrastStretch contrastMobile1;
    public ContrastStretch contrastMobile2;

    public ScreenSpaceAmbientObscurance ssObscurance1;
    public ScreenSpaceAmbientObscurance ssObscurance2;
    public ScreenSpaceAmbientObscurance ssObscuranceMobile1;
    public ScreenSpaceAmbientObscurance ssObscuranceMobile2;

    public ScreenSpaceAmbientOcclusion ssOcclusion1;
    public ScreenSpaceAmbientOcclusion ssOcclusion2;
    public ScreenSpaceAmbientOcclusion ssOcclusionMobile1;
    public ScreenSpaceAmbientOcclusion ssOcclusionMobile2;

    /// <summary>
    /// Button states drawn each pass; PrefsUpdate loads them and each press flips one.
    /// </summary>
    public bool toggleBloom;
    public bool toggleNoise;
    public bool toggleContrast;
    public bool toggleObscruance;
    public bool toggleOcclusion;

    A_Dizgi dzgResume, dzgQuit, dzgBack, dzgMouse, dzgBloom, dzgNoise, dzgContrast, dzgObscurance, dzgOcclusion;

    /// <summary>
    /// Top of the sensitivity range; it is the right-hand slider label and the factor between the
    /// saved 0–1 fraction and the sensitivity given to MouseLook.
    /// </summary>
    public float MAX_SLIDER_VALUE = 30f;
    /// <summary>
    /// These strings are the PlayerPrefs keys for the saved settings, so changing one leaves the
    /// stored value unread and its default is used instead.
    /// </summary>
    public string sMouse = "Mouse Sensitivity";
    public string sBloom = "Bloom";
    public string sNoise = "Noise";
    public string sContrast = "Contrast Stretch";
    public string sObscurance = "SS Ambiant Obscurance";
    public string sOcclusion = "SS Ambient Occlusion";
    /// <summary>
    /// Scaled sensitivity from 1 to MAX_SLIDER_VALUE; it is shown above the slider and passed back
    /// into DrawSlider on each pass.
    /// </summary>
    public float sliderValue = 15f;

    /// <summary>
    /// Gives the button and heading texts both of their strings; Start calls it once, before any
    /// OnGUI pass reads their s field.
    /// </summary>
    void InitDizgis()
    {
        dzgResume.Set("Resume", "Devam et");
        dzgQuit.Set("Quit", "Çık");
        dzgBack.Set("Back", "Geri");
        dzgMouse.Set("Mouse Sensitivity", "Mouse Hassasiyeti");
    }

    // Use this for initialization
    public void Start()
    {
        // gm is used only by the Resume and Quit buttons.
        gm = FindObjectOfType<CH_GameManager>();

        InitDizgis();
    }

    void Update()
    {

    }

    void DrawBackGround()
    {
        Rect rect = ScreenBackgroundRect(true);
        GUI.DrawTexture(rect, texBackGround);
    }

    /// <summary>
    /// Takes the scaled value and draws a clickable track and a thumb, then returns the scaled
    /// value after any press in this pass. A press on either part maps the mouse x to a fraction
    /// and saves it. In game, it also sets both MouseLook axes to that fraction times
    /// MAX_SLIDER_VALUE.
    /// </summary>
    float DrawSlider(Rect rectSlider, float value)
    {
        // Works in the 0–1 fraction so that Lerp and InverseLerp can map it straight onto the
        // track.
        value /= MAX_SLIDER_VALUE;

        //draw background
        if (GUI.RepeatButton(rectSlider, string.Empty, gsSliderBG))
        {
            // Both the mouse x and the rect edges are screen pixels from the left, and InverseLerp
            // clamps, so a press past the right end yields 1 and one at the left end the fraction
            // for the labelled minimum of 1. The saved preference is this fraction, not the scaled
            // value.
            value = Mathf.Max(Mathf.InverseLerp(rectSlider.x, rectSlider.xMax, Input.mousePosition.x), 1 / MAX_SLIDER_VALUE);
            PlayerPrefs.SetFloat(sMouse, value);
            if (bInGame)
            {
                mouseLook.sensitivityX = value * MAX_SLIDER_VALUE;
                mouseLook.sensitivityY = value * MAX_SLIDER_VALUE;
            }
        }

        //draw thumb
        Rect rectThumb = new Rect(rectSlider);

        // The thumb's left edge sits at the fraction along the track. With the track at x 100 and
        // width 600, a value of 15 gives 0.5 and x 400. At 30 the thumb starts at the track's
        // right end and sticks out past it.
        rectThumb.x = Mathf.Lerp(rectSlider.x, rectSlider.xMax, value);
        rectThumb.width = X(13, true);
        rectThumb.y += Y(4f);
        rectThumb.height -= Y(4f);

        if (GUI.Button(rectThumb, string.Empty, gsSliderThumb))
        {
            // Same mapping as the track, so a click on the thumb also moves it to the pointer. For
            // example, with the track running from 100 to 700 and the mouse at 400, 0.5 is saved
            // and applied as sensitivity 15.
            value = Mathf.Max(Mathf.InverseLerp(rectSlider.x, rectSlider.xMax, Input.mousePosition.x), 1 / MAX_SLIDER_VALUE);
            PlayerPrefs.SetFloat(sMouse, value);
            if (bInGame)
            {
                mouseLook.sensitivityX = value * MAX_SLIDER_VALUE;
                mouseLook.sensitivityY = value * MAX_SLIDER_VALUE;
            }
        }


        // Scaled back, so the caller always stores a value from 1 to MAX_SLIDER_VALUE, not the
        // fraction.
        return value * MAX_SLIDER_VALUE;
    }

    /// <summary>
    /// Loads saved settings into the fields OnGUI draws from. With no saved sensitivity, the
    /// default fraction 0.22 gives 0.22 × 30 = 6.6.
    /// </summary>
    public void PrefsUpdate()
    {
        sliderValue = PlayerPrefs.GetFloat(sMouse, 0.22f)*MAX_SLIDER_VALUE;
        toggleBloom = PlayerPrefs.GetInt(sBloom, 1) == 1;
        toggleNoise = PlayerPrefs.GetInt(sNoise, 1) == 1;
        toggleContrast = PlayerPrefs.GetInt(sContrast, 1) == 1;
        // Obscurance alone defaults to off; the other four effects default to on. Any stored int
        // other than 1 reads as off.
        toggleObscruance = PlayerPrefs.GetInt(sObscurance, 0) == 1;
        toggleOcclusion = PlayerPrefs.GetInt(sOcclusion, 1) == 1;
    }
    private void OnGUI()
    {
        DrawBackGround();
        

        float centreGap = X(135, true);
        float buttonW = X(400, true);
        float buttonH = Y(264);

        // centreGap runs from the centre line to the button and toggle columns.
        float buttonX = (Screen.width / 2f) - buttonW - centreGap;
    

        // Only the width and height matter here, because x is set again before each bottom button
        // is drawn.
        Rect rectButton = new Rect(buttonX, Y(820), buttonW / 1.3f, buttonH / 1.5f);
        Rect rectSlider = (ScaledRect(660, 235, 600, 60));
        // The track starts 2.4 × centreGap left of centre, replacing the x from ScaledRect.
        rectSlider.x = Screen.width / 2f - centreGap * 2.4f;
        Rect sliderMin = new Rect(rectSlider);
        sliderMin.x -= X(22, false);
        sliderMin.y -= Y(19);
        Rect sliderMax = new Rect(sliderMin);
        sliderMax.x = (rectSlider.xMax + X(8, false));
        sliderMax.y -= Y(5);
        Rect sliderValueRect = new Rect(rectSlider);
        sliderValueRect.y -= Y(80);
        // gsText is one shared style changed per label, so each label sets its alignment just
        // before use. The font size set further down for the effect names carries over to these
        // labels on the next pass.
        gsText.alignment = TextAnchor.UpperLeft;
        GUI.Label(sliderMin, "1", gsText);
        GUI.Label(sliderMax, MAX_SLIDER_VALUE.ToString(), gsText);
        gsText.alignment = TextAnchor.UpperCenter;
        // Shows sliderValue before DrawSlider updates it, so a press appears in this label one
        // pass later.
        GUI.Label(sliderValueRect, sliderValue.ToString("F2"), gsText);


        sliderValue = DrawSlider(rectSlider, sliderValue);


        //TEXTS
            //1st Column


        float yRowIncrement = Y(50);

        rectSlider.y += yRowIncrement;
        sliderValueRect.y += yRowIncrement;
        sliderMin.y+= yRowIncrement;
        sliderMax.y += yRowIncrement;


        Rect rectTextMouse = ScaledRect(550, 100, 500, 100);
        rectTextMouse.x = CenteredXPosByWidth(rectTextMouse.width);

        gsTextMouse.fontSize = FontSize(100);
        gsTextMouse.alignment = TextAnchor.MiddleCenter;
        GUI.Label(rectTextMouse, dzgMouse.s, gsTextMouse);




        Rect rectToggleBloom = ScaledRect(1000, 300, 60, 60);
        Rect rectToggleNoise = ScaledRect(1000, 412, 60, 60);
        Rect rectToggleContrast = ScaledRect(1000, 524, 60, 60);
        Rect rectToggleObscurance = ScaledRect(1000, 636, 60, 60);
        Rect rectToggleOcclusion = ScaledRect(1000, 748, 60, 60);


            //3rd Column

        gsForTurkish = A_Language.IsTurkish() ? gsTurkishOn : gsTurkishOff;
        // Each language button takes its "on" style when its language is the current one.
        gsForEnglish = A_Language.IsEnglish() ? gsEnglishOn : gsEnglishOff;

        Rect rectToggleTurkish = ScaledRect(1200, 325, 375, 225);
        Rect rectToggleEnglish = ScaledRect(1200, 550, 375, 225);
        // Both language buttons share an x of 2 × centreGap right of centre, one above the other.
        rectToggleTurkish.x = Screen.width / 2f + centreGap * 2;
      
        // SetLanguage has to run before ChangeTexture, because each CH_Walltext picks its texture
        // by reading the current language. FindObjectsOfType returns active objects only.
        if(GUI.Button(rectToggleTurkish, string.Empty, gsForTurkish))
        {
            A_Language.SetLanguage(A_Language.Language.TURKISH);
            walltexts = FindObjectsOfType<CH_Walltext>();
            foreach(CH_Walltext t in walltexts)
            {
                t.ChangeTexture();
            }
        }

        rectToggleEnglish.x = Screen.width / 2f + centreGap * 2;
        if (GUI.Button(rectToggleEnglish, string.Empty, gsForEnglish))
        {
            A_Language.SetLanguage(A_Language.Language.ENGLISH);
            walltexts = FindObjectsOfType<CH_Walltext>();
            foreach (CH_Walltext t in walltexts)
            {
                t.ChangeTexture();
            }
        }

            //2nd Column


        Rect rectText = ScaledRect(0, 300, 0, 0);
        rectText.x = CenteredXPosByWidth(rectText.width);

        gsText.fontSize = FontSize(90);
        gsText.alignment = TextAnchor.UpperRight;

        string s = "Bloom\n Noise\n Contrast\n SS Ambient Obscurance\n SS Ambient Occlusion";
        GUI.Label(rectText, s, gsText);

        //Toggles

        rectSlider.x = CenteredXPosByWidth(rectSlider.width);

        // The style is chosen before the button is drawn, so a press shows its new look on the
        // next pass.
        gsBloom = toggleBloom ? gsToggleOn : gsToggleOff;
        gsNoise = toggleNoise ? gsToggleOn : gsToggleOff;
        gsContrast = toggleContrast ? gsToggleOn : gsToggleOff;
        gsObscruance = toggleObscruance ? gsToggleOn : gsToggleOff;
        gsOcclusion = toggleOcclusion ? gsToggleOn : gsToggleOff;



        // All five effect buttons share an x of centreGap right of centre and keep the row heights
        // from their ScaledRect calls.
        rectToggleNoise.x = Screen.width / 2f + centreGap;
      

        if (GUI.Button(rectToggleNoise, string.Empty, gsNoise))
        {
            toggleNoise = !toggleNoise;
            PlayerPrefs.SetInt(sNoise, toggleNoise ? 1 : 0);

            // noise1 follows the toggle even outside a game; noise2 and the other effects change
            // only when bInGame is set.
            noise1.enabled = toggleNoise;
            if (bInGame)
            {
                noise2.enabled = toggleNoise;
            }
        }

        rectToggleBloom.x = Screen.width / 2f + centreGap;
        if (GUI.Button(rectToggleBloom, string.Empty, gsBloom))
        {
            toggleBloom = !toggleBloom;
            PlayerPrefs.SetInt(sBloom, toggleBloom ? 1 : 0);

            if (bInGame)
            {
                bloom1.enabled = toggleBloom;
                bloom2.enabled = toggleBloom;
            }

        }

        rectToggleContrast.x = Screen.width / 2f + centreGap;
        if(GUI.Button(rectToggleContrast, string.Empty, gsContrast))
        {
            toggleContrast = !toggleContrast;
            PlayerPrefs.SetInt(sContrast, toggleContrast ? 1 : 0);

            if (bInGame)
            {
                contrast1.enabled = toggleContrast;
                contrast2.enabled = toggleContrast;
            }
        }

        rectToggleObscurance.x = Screen.width / 2f + centreGap;
        if(GUI.Button(rectToggleObscurance, string.Empty, gsObscruance))
        {
            toggleObscruance = !toggleObscruance;
            PlayerPrefs.SetInt(sObscurance, toggleObscruance ? 1 : 0);

            if (bInGame)
            {
                ssObscurance1.enabled = toggleObscruance;
                ssObscurance2.enabled = toggleObscruance;
            }
        }

        rectToggleOcclusion.x = Screen.width / 2f + centreGap;
        if(GUI.Button(rectToggleOcclusion, string.Empty, gsOcclusion))
        {
            toggleOcclusion = !toggleOcclusion;
            PlayerPrefs.SetInt(sOcclusion, toggleOcclusion ? 1 : 0);

            if (bInGame)
            {
                ssOcclusion1.enabled = toggleOcclusion;
                ssOcclusion2.enabled = toggleOcclusion;
            }
        }


        // Resume's right edge and Quit's left edge each sit centreGap from the centre.
        if (bInGame)
        {
            gsButton.fontSize = FontSize(105);

            rectButton.x = Screen.width / 2f - (centreGap + rectButton.width);
            if (GUI.Button(rectButton, dzgResume.s, gsButton))
            {
                gm.UnpauseGame();
            }

            rectButton.x = Screen.width / 2f + centreGap;
            if (GUI.Button(rectButton, dzgQuit.s, gsButton))
            {
                // Quit unpauses, destroys the game object of every CH_Music found and then loads
                // the Menu scene, the same steps as the pause menu's Quit.
                gm.UnpauseGame();

                CH_Music[] musics = FindObjectsOfType<CH_Music>();
                foreach (CH_Music m in musics)
                {
                    Destroy(m.gameObject);
                }

                SceneManager.LoadScene("Menu");
            }
        }
        else if (!bInGame)
        {
            // Back's left edge is centreGap left of centre; it loads Menu without touching gm.
            rectButton.x = Screen.width / 2f - centreGap;
            if (GUI.Button(rectButton, dzgBack.s, gsButton))
            {
                SceneManager.LoadScene("Menu");
            }
        }
    }


}
