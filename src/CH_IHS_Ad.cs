/*
 * Shows a prompt inviting the player to open a store page, then loads the "Game" scene whether
 * they accept or decline. A PlayerPrefs flag that reads as 1 when absent is set to 0 by either
 * choice. After that, WillWeBotherPlayer returns false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CH_IHS_Ad : MonoBehaviour
{
	public Text txt;
	public Text txtYes;
	public Text txtNo;

	A_Dizgi dzgLoading;
	A_Dizgi dzgWouldYouBe;

	public string sAndroidLink = "https://play.google.com/store/apps/details?id=com.SelteVo.InteractiveHorrorStories";

	static string sPlayerPrefsBotherPlayer = "BotherPlayer";

	void InitDizgis()
	{
		dzgLoading.Set("LOADING", "YÜKLENİYOR"); 
		// The English text is empty because Start overwrites the labels only for Turkish, so other
		// languages keep the scene's own text.
		dzgWouldYouBe.Set(string.Empty, "<b>Etkileşimli Korku Hikayeleri</b>\nilginizi çeker mi?");
	}

	public static bool WillWeBotherPlayer()
	{
		return PlayerPrefs.GetInt(sPlayerPrefsBotherPlayer, 1) == 1;
	}

	static void DontBotherPlayerOnceAgain()
	{
		PlayerPrefs.SetInt(sPlayerPrefsBotherPlayer, 0);
		// Saved immediately so the choice persists even if the app closes while the page opens.
		PlayerPrefs.Save();
	}

	public void OpenIHS_Page()
	{
		Application.OpenURL(sAndroidLink);

		DontBotherPlayerOnceAgain();
		LoadGameScene();
	}

	public void Close()
	{
		DontBotherPlayerOnceAgain();
		LoadGameScene();
	}

	void LoadGameScene()
	{
		txt.text = dzgLoading.s;
		SceneManager.LoadScene("Game");
	}

	void Start()
	{
		InitDizgis();

		if (A_Language.IsTurkish()) {
			txt.text = dzgWouldYouBe.s;
			txtYes.text = "EVET";
			txtNo.text = "HAYIR";
		}
	}
}
