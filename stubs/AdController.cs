// Stand-in for an ad network's SDK: it loads no ad and only says what it would load.
using System;

public static class AdController {
    public const int TYPE_DISPLAY = 1;
    static string sectionId;
    static int adType;

    public static void initAdWithSectionId(string id, int type) {
        sectionId = id;
        adType = type;
    }

    public static void loadAd() {
        Console.WriteLine("ad: would load a " + (adType == TYPE_DISPLAY ? "display" : "type " + adType) + " ad for section " + sectionId);
    }
}
