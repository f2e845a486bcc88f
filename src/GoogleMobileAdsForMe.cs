/*
 * Shows a bottom AdMob banner for about 19 seconds after each reset of the static TimeActiveAds,
 * then hides the banner along with its close button. Other scripts and the open button set the
 * timer to 0 to bring the banner back, and the close button sets it to 20.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsForMe : MonoBehaviour
{
    private BannerView bannerView;
    public string adUnitId;
    public GameObject CloceAdsButton;
    public static float TimeActiveAds;
    void Start()
    {
        adUnitId = "YOUR_AD_UNIT_ID";
        TimeActiveAds = 0;
        AddAdmod();
    }

    void Update()
    {
        TimeActiveAds += Time.deltaTime;
        // Capping at 20 stops the timer from growing, so a reset to 0 gives the full 19 seconds
        // again.
        if(TimeActiveAds >= 20){TimeActiveAds = 20;}
        // Show and Hide are called on every frame, not only when the state changes.
        if (TimeActiveAds >= 19){bannerView.Hide();CloceAdsButton.SetActive(false);}
        if (TimeActiveAds < 19 ){bannerView.Show();CloceAdsButton.SetActive(true);}
    }

    private void AddAdmod()
    {
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    // Start makes a new banner on each load, so the old one goes with its scene.
    void OnDestroy()
    {
        bannerView.Destroy();
    }

    public void CloseAdsButton()
    {
        bannerView.Hide();
        CloceAdsButton.SetActive(false);
        TimeActiveAds = 20;
    }
    public void OPenAdsButton()
    {
        bannerView.Show();
        TimeActiveAds = 0;
        CloceAdsButton.SetActive(true);
    }

}
