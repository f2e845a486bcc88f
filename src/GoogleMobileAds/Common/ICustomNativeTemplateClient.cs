namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Reads one loaded custom native template ad. Asset keys for GetText and GetImageByteArray
    /// come from GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the string representation of native ad template id.
        string GetTemplateId();

        // Returns the Image asset as a byte array given a key.
        byte[] GetImageByteArray(string key);

        // Returns the available asset names of all avaliable assets.
        List<string> GetAvailableAssetNames();

        // Returns the text asset given a key.
        string GetText(string key);

        // Perform the click action given the name of the asset that was clicked.
        void PerformClick(string assetName);

        // Records impression by sender to ad network.
        void RecordImpression();
    }
}
