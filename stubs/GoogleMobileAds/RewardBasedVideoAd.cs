// Stand-in for the Google Mobile Ads (AdMob) plug-in (namespace GoogleMobileAds.Api): rewarded video ads.
// The ad network has no ad to show: every LoadAd answers OnAdFailedToLoad ("No fill"), so no ad is ever
// loaded and Show plays nothing.
using System;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message { get; set; }
    }

    public class RewardBasedVideoAd {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        public static RewardBasedVideoAd Instance {
            get { return instance; }
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private RewardBasedVideoAd() {
        }

        public void LoadAd(AdRequest request, string adUnitId) {
            UnityEngine.Debug.Log("[Ads stand-in] no rewarded video to load for " + adUnitId);
            if (OnAdFailedToLoad != null) {
                OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
        }

        public bool IsLoaded() {
            return false;
        }

        public void Show() {
            UnityEngine.Debug.Log("[Ads stand-in] no rewarded video loaded to show");
        }
    }
}
