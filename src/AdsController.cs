using GoogleMobileAds.Api;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// Rewarded video ads. A video is requested from the ad network up front; while none has loaded,
    /// ModalController.rewardAdFailedToLoad is set so that no "watch a video" offer is shown, and a
    /// request to show a video only asks the network for another.
    /// </summary>
    public class AdsController
    {
        private const string rewardVideoAdUnitId = "cyberio-reward-video";

        private static AdsController instance;

        private readonly RewardBasedVideoAd rewardBasedVideo;

        public static AdsController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AdsController();
                }
                return instance;
            }
        }

        private AdsController()
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            // The handlers stay on the network's one video object, so they are added once per app run.
            if (!UnityRewardAdsState.adMobRewardBasedEventHandlersSet)
            {
                rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
                UnityRewardAdsState.adMobRewardBasedEventHandlersSet = true;
            }
            RequestRewardBasedVideo();
        }

        private void RequestRewardBasedVideo()
        {
            rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardVideoAdUnitId);
        }

        private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            Debug.Log("Reward video failed to load: " + args.Message);
            ModalController.Instance().rewardAdFailedToLoad = true;
        }

        public void ShowRewardVideo(RewardVideoType type)
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
            }
            else
            {
                Debug.Log("No reward video loaded for " + type);
                RequestRewardBasedVideo();
            }
        }
    }
}
