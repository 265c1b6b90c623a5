// Stand-in for the Google Mobile Ads plugin, which can't be had here: only the members that the
// demo script calls. There is no ad network: every load fails, and says what was asked for.
using System;

namespace GoogleMobileAds.Api {

    public enum AdPosition { Top, Bottom }

    public enum Gender { Unknown, Male, Female }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message;
    }

    public class AdRequest {
        public const string TestDeviceSimulator = "SIMULATOR";

        internal static string Fail(string ad, string adUnitId) {
            string message = "No ad network here: " + ad + " for " + adUnitId + " not loaded";
            Console.WriteLine(message);
            return message;
        }

        public class Builder {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView {
        string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            AdRequest.Fail("banner", adUnitId);
        }

        public void Show() {
        }
    }

    public class InterstitialAd {
        string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            string message = AdRequest.Fail("interstitial", adUnitId);
            if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
        }

        /// <summary>
        /// Always false in this stub, since no load succeeds; the plugin's IsLoaded turns true once
        /// an ad has loaded.
        /// </summary>
        public bool IsLoaded() {
            return false;
        }

        public void Show() {
        }

        // There is no native ad to free.
        public void Destroy() {
        }
    }

    public class RewardBasedVideoAd {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId) {
            AdRequest.Fail("reward based video", adUnitId);
        }
    }
}
