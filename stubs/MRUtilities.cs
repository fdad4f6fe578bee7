// Stand-in for the ad, cross-promotion and analytics SDK behind MRUtilities: it shows no ad and
// reports each call as one line on the console.
using System;

public class MRUtilities
{
    public static readonly MRUtilities Instance = new MRUtilities();

    public void LogScreen(string screenName)
    {
        Console.WriteLine("[ad] LogScreen " + screenName);
    }

    public void ShowCrossPromoBanner()
    {
        Console.WriteLine("[ad] ShowCrossPromoBanner");
    }

    public void HideCrossPromoBanner()
    {
        Console.WriteLine("[ad] HideCrossPromoBanner");
    }

    public void ShowInterstitialAd(bool show)
    {
        Console.WriteLine("[ad] ShowInterstitialAd " + show);
    }
}
