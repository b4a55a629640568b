/*
 * Contract for app-wide ad SDK setup: initialising with an app id, and setting ad volume or mute.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
