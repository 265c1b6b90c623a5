namespace GoogleMobileAds.Sample
{
    using GoogleMobileAds.Api;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    // Example script showing how to invoke the Google Mobile Ads Unity plugin.
    public class GoogleMobileAdsDemoScript : MonoBehaviour
    {
        private BannerView bannerView;
        private InterstitialAd interstitial;
        private RewardBasedVideoAd rewardBasedVideo;

        private static string outputMessage = string.Empty;

        public static string OutputMessage
        {
            set { outputMessage = value; }
        }

        void Start()
        {
            DontDestroyOnLoad(this.gameObject);
            // Get singleton reward based video ad reference.
            this.rewardBasedVideo = RewardBasedVideoAd.Instance;

            this.RequestBanner();
            this.RequestInterstitial();
        }

        public void RequestBanner()
        {
#if UNITY_EDITOR
            string adUnitId = "unused";
#elif UNITY_ANDROID
            string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
#elif UNITY_IPHONE
        string adUnitId = "ca-app-pub-3940256099942544/2934735716";
#else
        string adUnitId = "unexpected_platform";
#endif
            // Create a smart banner at the bottom of the screen.
            bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
            // Load a banner ad.
            bannerView.LoadAd(createAdRequest());
        }

        public void RequestInterstitial()
        {
#if UNITY_EDITOR
            string adUnitId = "unused";
#elif UNITY_ANDROID
            string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
#elif UNITY_IPHONE
        string adUnitId = "ca-app-pub-3940256099942544/4411468910";
#else
        string adUnitId = "unexpected_platform";
#endif

            // Clean up the interstitial before creating a new one.
            if (this.interstitial != null)
            {
                this.interstitial.Destroy();
            }

            // Initialize an InterstitialAd.
            this.interstitial = new InterstitialAd(adUnitId);
            // Register for ad events.
            this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
            this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
            this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
            this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
            // Load an interstitial ad.
            this.interstitial.LoadAd(createAdRequest());
        }

        // Returns an ad request with custom ad targeting.
        private AdRequest createAdRequest()
        {
            return new AdRequest.Builder()
               .AddTestDevice(AdRequest.TestDeviceSimulator)
               .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
               .AddKeyword("game")
               .SetGender(Gender.Male)
               .SetBirthday(new DateTime(1985, 1, 1))
               .TagForChildDirectedTreatment(false)
               .AddExtra("color_bg", "9B30FF")
               .Build();
        }

        private void RequestRewardBasedVideo()
        {
#if UNITY_EDITOR
            string adUnitId = "unused";
#elif UNITY_ANDROID
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";
#elif UNITY_IPHONE
        string adUnitId = "ca-app-pub-3940256099942544/1712485313";
#else
        string adUnitId = "unexpected_platform";
#endif

            this.rewardBasedVideo.LoadAd(this.createAdRequest(), adUnitId);
        }

        public void ShowInterstitial()
        {
            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
                this.RequestInterstitial();
            }
            else
            {
                this.RequestInterstitial();
            }
        }
        public void ShowBanner() {
                this.bannerView.Show ();
        }

        private void ShowRewardBasedVideo()
        {
        }

        #region Interstitial callback handlers

        public void HandleInterstitialLoaded(object sender, EventArgs args)
        {
        }

        public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
        }

        public void HandleInterstitialOpened(object sender, EventArgs args)
        {
        }

        void HandleInterstitialClosing(object sender, EventArgs args)
        {
        }

        public void HandleInterstitialClosed(object sender, EventArgs args)
        {
        }

        public void HandleInterstitialLeftApplication(object sender, EventArgs args)
        {
        }

        #endregion
    }
}
