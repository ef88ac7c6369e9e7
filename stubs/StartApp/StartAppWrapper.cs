// Stand-in for the StartApp ad SDK: each call writes a line of what it would do; no ad service is
// reached and no ad is shown, so the back press is always left to the game.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }

        public static void init() => Console.WriteLine("StartApp: init");
        public static void loadAd() => Console.WriteLine("StartApp: load an ad");
        public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine($"StartApp: add a {type} banner at the {position}");
        public static void removeBanner() => Console.WriteLine("StartApp: remove the banner");
        public static bool onBackPressed(string gameObjectName) => false;
    }
}
