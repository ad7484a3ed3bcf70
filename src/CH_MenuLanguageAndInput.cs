/*
 * Asks for a language and then an input scheme before the main menu. OnGUI first draws the
 * language page, and a flag click sets the language and moves to the input page. An input choice
 * stores the mobile-controls flag in PlayerPrefs and loads the Menu scene. Escape quits from the
 * language page and steps back from the input page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class CH_MenuLanguageAndInput : A_UiBase 
{
    enum Page
    {
        LANGUAGE,
        INPUT
    }
    Page page;

    public NoiseAndScratches noise;

    public Texture2D texCursor;

    public GUIStyle gsBackButton;

    public GUIStyle gsButton;
    public GUIStyle gsEmptyButton;

    public GUIStyle gsFlagTurkish;
    public GUIStyle gsFlagEnglish;

    A_Dizgi dzgKeyboardAndMouse;
    A_Dizgi dzgTouchScreen;

    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        // The cursor is unlocked but hidden.
        Cursor.visible = false;

        InitDizgis();

        print(PlayerPrefs.GetInt("Noise", 1));
        // Here a missing key defaults to 1, so noise is on until a 0 has been stored under
        // "Noise".
        noise.enabled = (PlayerPrefs.GetInt("Noise", 1) == 1);
    }

    void InitDizgis()
    {
        dzgKeyboardAndMouse.Set("Keyboard & Mouse", "Klavye & Fare");
        dzgTouchScreen.Set("Touch screen", "Dokunmatik ekran");
    }

    bool DrawBackButton()
    {
        return false;
    }

    void Update()
    {
        if (A_InputManagerBase.IsEscapeButtonPressed())
        {
            if (page == Page.LANGUAGE)
            {
                Application.Quit();
            }
            else
            {
                ChangePage(Page.LANGUAGE);
            }
        }
    }

    void ChangePage(Page newPage)
    {
        page = newPage;
    }

    void DrawInputMenu()
    {
        Rect r = ScaledRect(0, 552, DEFAULT_WIDTH, 170);

        gsEmptyButton.fontSize = FontSize(160);

        if (GUI.Button(r, dzgTouchScreen.s, gsEmptyButton))
        {
            // CH_Menu reads this flag when building its instruction text, so it is stored before
            // the Menu scene loads.
            PlayerPrefs.SetInt(CH_GameManager.PlayerPrefsMobileControls, 1);
            SceneManager.LoadScene("Menu");
        }

        // The keyboard button sits one Y(200) step below the touch button.
        r.y += Y(200);

        if (GUI.Button(r, dzgKeyboardAndMouse.s, gsEmptyButton))
        {
            PlayerPrefs.SetInt(CH_GameManager.PlayerPrefsMobileControls, 0);
            SceneManager.LoadScene("Menu");
        }
    }

    void DrawLanguageMenu()
    {
        Rect r = new Rect(0, Y(670), X(500, true), Y(298));
        float gap = X(40, false);

        // The two flags mirror each other about the screen centre with a gap on each side. The
        // Turkish flag ends gap pixels left of centre, and the English flag starts gap pixels
        // right of it.
        r.x = Screen.width / 2f - gap - r.width;

        if (GUI.Button(r, string.Empty, gsFlagTurkish))
        {
            // The language is set before the input page opens.
            A_Language.SetLanguage(A_Language.Language.TURKISH);

            ChangePage(Page.INPUT);
        }

        r.x = Screen.width / 2f + gap;

        if (GUI.Button(r, string.Empty, gsFlagEnglish))
        {
            A_Language.SetLanguage(A_Language.Language.ENGLISH);

            ChangePage(Page.INPUT);
        }

        if (DrawBackButton())
        {
            Application.Quit();
        }
    }

    void OnGUI()
    {
        if (page == Page.LANGUAGE)
        {
            DrawLanguageMenu();
        }
        else if (page == Page.INPUT)
        {
            DrawInputMenu();
        }
    }
}
