/*
 * Draws the in-game immediate-mode overlay from the flags of the CH_GameManager found at Start.
 * Each OnGUI pass shows one full-screen state in priority order: the completion screen, then the
 * blood stain on death, then the game-over tint. Otherwise it shows the picked key. On desktop it
 * adds only a crosshair, and on mobile a pistol toggle plus crosshair and shoot button, whose
 * clicks call back into the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CH_HUD : A_UiBase
{
	/// <summary>
	/// Set in Start and read on every OnGUI pass, so a scene without a CH_GameManager fails on the
	/// first draw.
	/// </summary>
	CH_GameManager gm;
	public GUIStyle gsLeftButton;
	public GUIStyle gsRightButton;
	public GUIStyle gsText;
	public GUIStyle gsPistol;
	public GUIStyle gsPistolRemove;
	public GUIStyle gsShoot;
	public GUIStyle gsPauseButton;
	public Texture texKey;
	public Texture texOldFilm;
	public Texture texCrosshair;
	public Texture texBlood;
	public Texture texBlack;

	A_Dizgi dzgYouAreFree;
	A_Dizgi dzgShoot;
	A_Dizgi dzgOneOfThem;

	bool DrawPauseButton()
	{
		return false;
	}

	void InitDizgis()
	{
		dzgYouAreFree.Set(
			"You are free now.\nThey are not.\n\nPlay again for random key location and clown behaviour.",
			"Özgürsün artık.\nOnlar değil.\n\nRastgele anahtar konumu ve palyaço davranışı için yeniden oynayın."
		);

		dzgShoot.Set("SHOOT", "ATEŞ");
		dzgOneOfThem.Set("YOU ARE ONE OF THEM NOW!", "ARTIK ONLARDAN BİRİSİN!");
	}

	void Start()
	{
		InitDizgis();
		gm = FindObjectOfType<CH_GameManager>();
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void DrawKey()
	{
		GUI.color = new Color(1, 1, 1, .8f);
		Rect r = ScaledRect(0, 70, 233, 89);
		r.x = CenteredXPosByWidth(r.width);
		GUI.DrawTexture(r, texKey);
	}

	void DrawEndGame()
	{
		// Stretches the film texture to full width and twice the screen height, starting half a
		// screen above. At height 1080 it spans from -540 to 1620.
		Rect r = ScreenBackgroundRect(true);
		r.y = -Screen.height / 2f;
		r.x = 0;
		r.width = Screen.width;
		r.height = 2 * Screen.height;

		GUI.DrawTexture(r, texOldFilm);

		Rect r1 = ScaledRect(0, 100, 1400, 900);
		r1.x = CenteredXPosByWidth(r1.width);
		// gsText is shared with DrawGameOver, so each method sets its own font size before
		// drawing.
		gsText.fontSize = FontSize(150);
		gsText.alignment = TextAnchor.MiddleCenter;

		GUI.Label(r1, dzgYouAreFree.s, gsText);
	}

	void DrawPistolButton()
	{
		Rect r = ScaledRect(0, 10, 229, 229);
		// Anchors the square button to the bottom-right corner with a scaled 10-unit margin.
		r.x = Screen.width - r.width - X(10, true);
		r.y = Screen.height - r.height - Y(10);

		if (!gm.bIsPistolDrawn) {
			if (GUI.Button(r, string.Empty, gsPistol)) {
				gm.DrawPistol();
			}
		} else {
			if (GUI.Button(r, string.Empty, gsPistolRemove)) {
				gm.UndrawPistol();
			}
		}
	}

	void DrawShootButton()
	{
		Rect r = ScaledRect(0, 894, 264, 174);
		r.x = CenteredXPosByWidth(r.width);
		gsShoot.fontSize = FontSize(80);

		if (GUI.Button(r, dzgShoot.s, gsShoot)) {
			gm.Shoot();
		}
	}

	void DrawCrosshair()
	{
		float crH = Y(64);
		// Centres a square of side crH. At 1920x1080 with crH 64, the rect is 928, 508, 64, 64.
		Rect r = new Rect((Screen.width - crH) / 2, (Screen.height - crH) / 2, crH, crH);
		GUI.DrawTexture(r, texCrosshair);
	}

	void DrawBloodStain()
	{
		Rect r = ScreenBackgroundRect(true);
		GUI.DrawTexture(r, texBlood);
	}

	void DrawGameOver()
	{
		Rect r = BackgroundRect();
		GUI.color = new Color(1, 1, 1, .3f);
		GUI.DrawTexture(r, texBlack);
		// Restored after the 30% black tint so the label below draws opaque.
		GUI.color = Color.white;

		// The label starts at the vertical middle and is half a screen tall, so the text sits in
		// the lower half.
		r.y = Screen.height / 2f;
		r.height = r.y;
		gsText.fontSize = FontSize(200);

		GUI.Label(r, dzgOneOfThem.s, gsText);
	}

	void OnGUI()
	{
		// The order sets priority: completion outranks death, and death outranks game over. Each
		// returns before any controls are drawn.
		if (gm.bIsGameCompleted) {
			DrawEndGame();
			return;
		}

		if (gm.bIsPlayerDead) {
			DrawBloodStain();
			return;
		}

		if (gm.bIsGameOver) {
			DrawGameOver();
			return;
		}

		if (gm.bIsKeyPicked) {
			DrawKey();
		}

		if ((!gm.bIsGamePaused) && (gm.IsGameMobile()) && DrawPauseButton()) {
			gm.PauseGame();
		}

		// Desktop stops here, and the pistol and shoot buttons below are mobile only.
		if (!gm.IsGameMobile()) {
			if ((gm.bIsPistolDrawn) && (gm.bIsShootAvailable)) {
				DrawCrosshair();
			}

			return;
		}

		DrawPistolButton();

		if (!gm.bIsPistolDrawn) {
			return;
		}

		if ((!gm.bIsGamePaused) && (gm.bIsShootAvailable)) {
			DrawCrosshair();
			DrawShootButton();
		}
	}
}
