// Stand-in for the Appodeal ad SDK: no ad network here; it records and prints each ad shown.
namespace AppodealAds.Unity.Api;

public static class Appodeal {
    public const int INTERSTITIAL = 1, BANNER = 2, BANNER_BOTTOM = 4;
    public static string appKey;
    public static int adTypes;
    public static List<int> shown = new();

    public static void initialize(string appKey, int adTypes) {
        Appodeal.appKey = appKey;
        Appodeal.adTypes = adTypes;
    }

    public static bool show(int adType) {
        if ((adTypes & (adType == BANNER_BOTTOM ? BANNER : adType)) == 0) return false;
        shown.Add(adType);
        Console.WriteLine("Appodeal shows " + (adType == INTERSTITIAL ? "an interstitial" : "a banner"));
        return true;
    }
}
