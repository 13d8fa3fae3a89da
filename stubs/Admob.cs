// Stand-in for the ad SDK (not the SDK's code): no network and nothing on screen. It keeps what
// would be shown, so that a run or a test can see it.
using System.Collections.Generic;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        readonly string label;
        AdSize(string label) { this.label = label; }
        public override string ToString() => label;
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 2;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() => instance;

        public string bannerId, interstitialId, videoId;
        public bool initialized, interstitialReady, bannerShown;
        public int interstitialsShown;
        /// <summary>What was shown, in order, for a run to print.</summary>
        public readonly List<string> shown = new List<string>();

        /// <summary>Host surface: forgets everything, as a new launch.</summary>
        public void Reset()
        {
            bannerId = interstitialId = videoId = null;
            initialized = interstitialReady = bannerShown = false;
            interstitialsShown = 0;
            shown.Clear();
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
            initialized = true;
        }

        public bool isInterstitialReady() => interstitialReady;
        public void loadInterstitial() => interstitialReady = initialized;

        public void showInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            interstitialsShown++;
            shown.Add("interstitial");
        }

        public void loadRewardedVideo(string id) => videoId = id;

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            bannerShown = true;
            shown.Add("banner " + size + " " + instanceName);
        }

        public void removeAllBanner() => bannerShown = false;
    }
}
