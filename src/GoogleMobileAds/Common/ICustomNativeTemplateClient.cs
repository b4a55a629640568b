/*
 * Contract for reading a loaded custom template ad: its template id, text and image assets by
 * name, asset names, and click and impression reporting.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
