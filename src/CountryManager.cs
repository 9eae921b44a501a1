/*
 * Maps the device's system language to a Country: Korean, Japanese and Chinese map to their own
 * countries, and every other language falls back to Global.
 */
using UnityEngine;

/// <summary>
/// The player's country, taken from the device's language.
/// </summary>
public static class CountryManager
{
    public enum Country
    {
        Global,
        Korea,
        Japan,
        China,
    }

    public static Country GetCountry()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean: return Country.Korea;
            case SystemLanguage.Japanese: return Country.Japan;
            case SystemLanguage.Chinese: return Country.China;
            // Any other language, such as English or an unknown one, gives Global.
            default: return Country.Global;
        }
    }
}
