/*
 * Stores the chosen language as an int in PlayerPrefs under "Language". With nothing saved, the
 * default passed is ENGLISH, so IsTurkish is false and IsEnglish is true.
 */
using UnityEngine;

public class A_Language
{
    public enum Language
    {
        TURKISH,
        ENGLISH
    }

    static string sPlayerPrefsLanguage = "Language";

    public static void SetLanguage(Language language)
    {
        PlayerPrefs.SetInt(sPlayerPrefsLanguage, (int)language);
        PlayerPrefs.Save();
    }

    public static bool IsTurkish()
    {
        return PlayerPrefs.GetInt(sPlayerPrefsLanguage, (int)Language.ENGLISH) == (int)Language.TURKISH;
    }

    public static bool IsEnglish()
    {
        return !IsTurkish();
    }
}
