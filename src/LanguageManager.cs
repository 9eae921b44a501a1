/// <summary>
/// The player's language, as the CDN's folders name it.
/// </summary>
public static class LanguageManager
{
    /// <summary>The CDN folder of the player's country.</summary>
    public static string GetCdnFolder()
    {
        switch (CountryManager.GetCountry())
        {
            case CountryManager.Country.Korea: return "kr";
            case CountryManager.Country.Japan: return "jp";
            case CountryManager.Country.China: return "cn";
            default: return "global";
        }
    }
}
