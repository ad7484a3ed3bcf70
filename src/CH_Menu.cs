/*
 * Runs the main menu as a small page state machine. OnGUI draws whichever page the page field
 * names, while button handlers in the Draw methods and key handling in Update switch pages and
 * swap the background sprite on sr. Text comes from A_Dizgi entries filled once in InitDizgis.
 * Each Draw method resets the size and alignment of the shared styles gsText and gsButton before
 * using them. Starting the game goes through the LOADING page and a deferred scene load, and
 * escape on the main page returns to the LanguageAndInput scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class CH_Menu : A_UiBase
{
    /// <summary>
    /// Drawn at the bottom right of the main page by DrawVersionInfo.
    /// </summary>
    public string sVersion = "Version 1.0";

    public Sprite sprLanguageBG;
    public Sprite sprMainBG;
    public Sprite sprOldFilm;
    public Sprite sprInstructionsBG;
    public SpriteRenderer sr;
    public Texture texBlack;
    public Texture texVeltatecLogo;
    public Texture2D texCursor;

    public GUIStyle gsText;
    public GUIStyle gsWebsite;
    public GUIStyle gsMail;
    public GUIStyle gsFacebook;
    public GUIStyle gsTwitter;
    public GUIStyle gsBackButton;
    public GUIStyle gsButton;
    public GUIStyle gsEmptyButton;
    public GUIStyle gsQuit;
    public GUIStyle gsOptions;

    enum Page
    {
        LOADING,
        MAIN,
        CREDITS_A,
        CREDITS_B,
        SUPPORT,
        OPTIONS,
        INSTRUCTIONS
    }
    /// <summary>
    /// Current page. OnGUI and Update both branch on it, and OPTIONS has no drawing case in OnGUI.
    /// </summary>
    Page page = Page.MAIN;

    public NoiseAndScratches noise;
    public CH_OptionsMenu optionsMenu;

    /// <summary>
    /// Filled by InitDizgis through Set, and the Draw methods display their s member.
    /// </summary>
    A_Dizgi dzgLoading;
    A_Dizgi dzgClownHouse;
    A_Dizgi dzgPlay;
    A_Dizgi dzgCredits;
    A_Dizgi dzgSupport;
    A_Dizgi dzgOptions;
    A_Dizgi dzgQuit;

    A_Dizgi[] dzgInstructions;
    A_Dizgi dzgNext;
    /// <summary>
    /// Index into dzgInstructions, kept within 0 to 4 by the Next button's check. It is set back to
    /// 0 when escape leaves the instructions page.
    /// </summary>
    int instructionCounter;

    public A_Ad ad;

    /// <summary>
    /// Reads the stored noise setting and options. The noise line needs optionsMenu assigned, or
    /// Start throws before the noise effect is set.
    /// </summary>
    void Start()
    {
        InitDizgis();

        // PlayerPrefs.GetInt returns 0 for a missing key, so the noise effect stays off until a 1
        // has been stored under optionsMenu's key.
        noise.enabled = (PlayerPrefs.GetInt(optionsMenu.sNoise) == 1);
    }

    void InitDizgis()
    {
        dzgLoading.Set("LOADING", "YÜKLENİYOR");
        dzgClownHouse.Set("CLOWN\nHOUSE", "PALYAÇO\nEVİ");
        dzgPlay.Set("Play", "Oyna");
        dzgCredits.Set("Credits", "Yapımcı");
        dzgSupport.Set("Support", "Destek");
        dzgOptions.Set("Options", "Ayarlar");
        dzgQuit.Set("Quit", "Çıkış");

        // Five entries, indices 0 to 4. DrawInstructions depends on this count through its
        // instructionCounter < 4 check.
        dzgInstructions = new A_Dizgi[5];
        dzgInstructions[0].Set("You are trapped in a darkened house with lunatic clowns, due to a meaningless reason.", 
            "Akıl hastası palyaçolarla dolu, güneş görmeyen bir evde mahsursun, anlamsız bir sebepten ötürü.");
        dzgInstructions[1].Set("You need to find the key to escape the house. Hidden in a random spot.", 
            "Evden kaçmak için anahtarı bulman gerek. Rastgele bir yerde gizli.");
        dzgInstructions[2].Set("Some of the clowns are evil and they want to kill you. You don't know which.", 
            "Palyaçolardan bazıları kötü niyetli ve seni öldürmek istiyor. Hangileri, bilmiyorsun.");
        dzgInstructions[3].Set("You have a pistol in your hand, use it to defend yourself.", 
            "Elinde bir tabanca var, kendini savunmak için kullan.");

        // The flag is written by the input page of CH_MenuLanguageAndInput before this scene
        // loads. It is read only here, so the hint appended below reflects the value stored when
        // Start ran.
        bool bMobile = PlayerPrefs.GetInt(CH_GameManager.PlayerPrefsMobileControls) == 1;

        if (bMobile)
        {
            // The hint is appended to the pistol line in both languages, so either language shows
            // the control for the stored scheme.
            dzgInstructions[3].eng += "\n\n(Pistol icon)";
            dzgInstructions[3].tr += "\n\n(Tabanca ikonu)";
        }
        else
        {
            dzgInstructions[3].eng += "\n\n(Right mouse click)";
            dzgInstructions[3].tr += "\n\n(Sağ mouse tuşu)";
        }
        dzgInstructions[4].Set("If you kill an innocent clown, you lose the game.",
            "Masum bir palyaçoyu öldürürsen oyunu kaybedersin.");

        dzgNext.Set("Next", "Sonraki");
    }

    bool DrawBackButton()
    {
        return false;
    }

    void Update()
    {
        // Escape is handled per page. On main it closes the ad banner and leaves for the language
        // and input scene. Support and options return to main, and options also turns its
        // component off. Instructions return to main with the counter reset, so a later Play
        // starts from the first entry. Credits and loading ignore escape.
        if (A_InputManagerBase.IsEscapeButtonPressed())
        {
            if (page == Page.MAIN)
            {
                ad.CloseBanner();
                SceneManager.LoadScene("LanguageAndInput");
            }
            else if (page == Page.SUPPORT || page == Page.OPTIONS)
            {
                page = Page.MAIN;
                sr.sprite = sprMainBG;
                optionsMenu.enabled = false;
            }
            else if (page == Page.INSTRUCTIONS)
            {
                page = Page.MAIN;
                instructionCounter = 0;
                sr.sprite = sprMainBG;
            }
        }

        if (Input.anyKeyDown)
        {
            // Input.mousePosition counts y from the bottom, so this is the pointer's distance from
            // the top. Presses count only while it is below Y(900), so a click on the social
            // buttons at Y(950) does not also turn the credits page.
            if (Screen.height - Input.mousePosition.y < Y(900))
            {
                // Each press steps the credits forward: first page, then second page, then main
                // with its background restored.
                if (page == Page.CREDITS_A)
                {
                    page = Page.CREDITS_B;
                }
                else if (page == Page.CREDITS_B)
                {
                    page = Page.MAIN;
                    sr.sprite = sprMainBG;
                }
            }
        }
    }

    void DrawVersionInfo()
    {
        float height = Y(100);

        // The label spans the screen width minus side margins and fills the bottom height pixels.
        // Its font size equals that height.
        Rect rect = new Rect(X(10, false), Screen.height - height, Screen.width - X(20, true), height);

        gsText.fontSize = (int)height;
        gsText.alignment = TextAnchor.UpperRight;
        GUI.Label(rect, sVersion, gsText);
    }

    void StartGame()
    {
        // Switching to LOADING makes OnGUI draw the loading label over the old-film background
        // until the scene changes.
        sr.sprite = sprOldFilm;
        page = Page.LOADING;
        Cursor.visible = false;
        ad.CloseBanner();
        // Invoke finds LoadGame by its name, so renaming that method breaks this call. The scene
        // load is deferred by the short delay rather than run inside this GUI call.
        Invoke("LoadGame", 0.01f);
    }

    void LoadGame()
    {
        SceneManager.LoadScene("Game");
    }

    void DrawLoadingScreen()
    {
        Rect rect = ScreenBackgroundRect(true);

        // gsText is shared by every page, so its size and alignment are set again here before
        // drawing.
        gsText.fontSize = FontSize(270);
        gsText.alignment = TextAnchor.MiddleCenter;

        GUI.Label(rect, dzgLoading.s, gsText);
    }

    void ChangePage(Page newPage)
    {
        page = newPage;
    }

    void DrawMainMenu()
    {
        // Title

        Rect r = new Rect(X(100, true), Y(100), X(680, true), Y(410));

        gsText.fontSize = FontSize(170);
        gsText.alignment = TextAnchor.MiddleCenter;

        GUI.Label(r, dzgClownHouse.s, gsText); 

        // Play / Credits / Support / Options Buttons

        r = new Rect(r.x + (r.width - X(300, true)) / 2, Y(500), X(300, true), Y(168));

        // The play button rect above is 300 units wide, centred in the title rect by offsetting x
        // by half the leftover width. The font size is set fresh each frame, so the 0.8 scaling
        // below never compounds across frames.
        gsButton.fontSize = FontSize(140);
        gsButton.alignment = TextAnchor.LowerCenter;

        if (GUI.Button(r, dzgPlay.s, gsButton))
        {
            sr.sprite = sprInstructionsBG;
            page = Page.INSTRUCTIONS;

            // The instructions page draws its buttons with the same style, so Play switches it to
            // middle alignment. The assignment above restores lower alignment when the main page
            // is drawn again.
            gsButton.alignment = TextAnchor.MiddleCenter;

        }

        // The remaining buttons are 80% of the play button's size and recentred. With a 300 pixel
        // play button they are 240 wide and start 30 pixels further right, so the centres line up.
        float width = r.width * 0.8f;

        r.x += (r.width - width) / 2;

        r.width = width;
        r.height *= 0.8f;

        // For example, a font size of 50 becomes 40, and the int cast truncates any fraction.
        gsButton.fontSize = (int)(gsButton.fontSize * 0.8f);

        r.y += Y(150);

        if (GUI.Button(r, dzgCredits.s, gsButton))
        {
            sr.sprite = sprOldFilm;

            page = Page.CREDITS_A;
        }

        r.y += Y(150);

        if (GUI.Button(r, dzgSupport.s, gsButton))
        {
            sr.sprite = sprOldFilm;

            page = Page.SUPPORT;
        }

        r.y += Y(150);

        if (GUI.Button(r, dzgOptions.s, gsButton))
        {
            // PrefsUpdate is called on optionsMenu before the component is turned on. Only the
            // escape branch in Update turns it off again.
            page = Page.OPTIONS;
            optionsMenu.PrefsUpdate();
            optionsMenu.enabled = true;
        }

        if (DrawBackButton())
        {
            ad.CloseBanner();
            SceneManager.LoadScene("LanguageAndInput");
        }

        DrawVersionInfo();
    }

    /// <summary>
    /// A true flag draws the first credits page and false the second. The social buttons are drawn
    /// on both pages.
    /// </summary>
    void DrawCredits(bool A)
    {
        float gapX = 0;

        Rect rect = ScaledRect(0 + gapX, 100, 1600 - gapX * 2, 900);

        rect.x = CenteredXPosByWidth(rect.width);

        gsText.fontSize = FontSize(70);
        gsText.alignment = TextAnchor.MiddleCenter;

        string s = (A) ? 
            "PROGRAMMING\nJordan Reyes\nSam Porter\n\nANIMATIONS\nAlex Morgan\n\nMUSIC\nNuages gris (Franz Liszt),\nperformed by Chris Vale" : 
            "DESIGN\nJordan Reyes\n\nMODELS & TEXTURES\nMake Human\nTaylor Brooks\nRiley Quinn\nCasey Lane";

        GUI.Label(rect, s, gsText);

        rect = new Rect();

        // Both social buttons share one rect along the bottom right. The second ends X(20) from
        // the right edge, and the first sits one width plus another X(20) further left, leaving an
        // X(20) gap between them.
        rect.width = X(128, true);
        rect.x = Screen.width - X(40, true) - rect.width * 2;
        rect.height = Y(128);
        rect.y = Y(950);

        if (GUI.Button(rect, string.Empty, gsFacebook))
        {
            Application.OpenURL("http://facebook.com/sampledev");
        }

        rect.x = Screen.width - X(20, true) - rect.width;

        if (GUI.Button(rect, string.Empty, gsTwitter))
        {
            Application.OpenURL("http://twitter.com/sampledev");
        }

        if (DrawBackButton())
        {
            instructionCounter = 0;
            sr.sprite = sprMainBG;
            ChangePage(Page.MAIN);
        }
    }

    /// <summary>
    /// Stacks the logo, a website button and a mail button, re-centring each horizontally after its
    /// scaled rect is built.
    /// </summary>
    void DrawSupport()
    {
        Rect rect = ScaledRect(780, 140, 321, 414);

        rect.x = CenteredXPosByWidth(rect.width);

        GUI.DrawTexture(rect, texVeltatecLogo);

        rect = ScaledRect(0, 576, 826, 142);
        rect.x = CenteredXPosByWidth(rect.width);

        if (GUI.Button(rect, string.Empty, gsWebsite))
        {
            Application.OpenURL("http://sampledev.example");
        }

        rect = ScaledRect(0, 576, 897, 117);
        // The y from ScaledRect is overridden so the mail button sits below the website button.
        rect.y = Y(750);
        rect.x = CenteredXPosByWidth(rect.width);

        if (GUI.Button(rect, string.Empty, gsMail))
        {
            Application.OpenURL("mailto://contact@sampledev.example");
        }

        if (DrawBackButton())
        {
            instructionCounter = 0;
            sr.sprite = sprMainBG;
            ChangePage(Page.MAIN);
        }
    }

    void DrawInstructions()
    {
        // The instruction text fills the full screen height between side margins of X(50, false).
        Rect rect = new Rect(X(50, false), 0, Screen.width - X(100, false), Screen.height);

        gsText.alignment = TextAnchor.MiddleCenter;
        gsText.fontSize = FontSize(150);

        string s = dzgInstructions[instructionCounter].s;

        GUI.Label(rect, s, gsText);

        // Next and Play share one rect moved along the bottom row. Next ends X(40) left of Play,
        // which ends X(40) from the right edge.
        Rect r = new Rect(0, Y(904), X(300, true), Y(168));

        gsText.fontSize = FontSize(140);

        r.x = Screen.width - X(80, true) - r.width * 2;
 
        // The && skips drawing Next on the last entry, so the counter stops at 4, the last valid
        // index.
        if (instructionCounter < 4 && GUI.Button(r, dzgNext.s, gsButton))
        {
            instructionCounter++;
        }

        r.x = Screen.width - X(40, true) - r.width;

        // Play is offered on every instruction entry, so the remaining entries can be skipped.
        if (GUI.Button(r, dzgPlay.s, gsButton))
        {
            StartGame();
        }

        if (DrawBackButton())
        {
            instructionCounter = 0;
            sr.sprite = sprMainBG;
            ChangePage(Page.MAIN);
        }
    }

    void OnGUI()
    {
        // Dispatches to the Draw method for the current page. OPTIONS has no branch, so this class
        // draws nothing on that page.
        if (page == Page.LOADING)
        {
            DrawLoadingScreen();
        }
        else if (page == Page.MAIN)
        {
            DrawMainMenu();
        }
        else if (page == Page.CREDITS_A)
        {
            DrawCredits(true);
        }
        else if (page == Page.CREDITS_B)
        {
            DrawCredits(false);
        }
        else if (page == Page.SUPPORT)
        {
            DrawSupport();
        }
        else if (page == Page.INSTRUCTIONS)
        {
            DrawInstructions();
        }
    }
}
