using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pause overlay with only Resume and Quit. Quit runs the same sequence as the in-game options
/// menu.
/// </summary>
public class CH_PauseMenu : A_UiBase
{
    public GUIStyle gsButton;

    CH_GameManager gm;

    A_Dizgi dzgResume, dzgQuit;

    void InitDizgis()
    {
        dzgResume.Set("Resume", "Devam et");
        dzgQuit.Set("Quit", "Çık");
    }

    // Use this for initialization
    void Start ()
    {
        gm = FindObjectOfType<CH_GameManager>();
        InitDizgis();
    }

    private void OnGUI()
    {
        float centreGap = X(135, true);
        float buttonW = X(400, true);
        float buttonH = Y(264);

        // Resume's right edge sits centreGap left of centre and Quit's left edge centreGap right of
        // it, leaving a gap of 2 × centreGap between them.
        float buttonX = (Screen.width / 2f) - buttonW - centreGap;

        Rect rectButton = new Rect(buttonX, Y(567), buttonW, buttonH);

        gsButton.fontSize = FontSize(150);

        if(GUI.Button(rectButton, dzgResume.s, gsButton))
        {
            gm.UnpauseGame();
        }

        rectButton.x = Screen.width / 2f + centreGap;
        if(GUI.Button(rectButton, dzgQuit.s, gsButton))
        {
            gm.UnpauseGame();

            CH_Music[] musics = FindObjectsOfType<CH_Music>();
            foreach(CH_Music m in musics)
            {
                Destroy(m.gameObject);
            }

            SceneManager.LoadScene("Menu");
        }
    }

}
