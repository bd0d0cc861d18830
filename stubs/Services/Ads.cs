// Stand-ins for the ad SDKs, not their code: nothing is shown or fetched. AdMob keeps whether its
// banner shows and counts interstitials; AdBuddiz counts the ads asked for. The host puts them on
// the objects "admobPrefab" and "adbuddizPrefab" that AllGUI sends to.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	public bool bannerShown;
	public int interstitials;

	void show_banner()
	{
		bannerShown = true;
		print("AdMob: banner shown");
	}

	void hide_banner()
	{
		bannerShown = false;
		print("AdMob: banner hidden");
	}

	void interstitial_show()
	{
		interstitials++;
		print("AdMob: interstitial " + interstitials);
	}
}

public class AdBuddiz : MonoBehaviour
{
	public int shown;

	void Show_ads()
	{
		shown++;
		print("AdBuddiz: ad " + shown);
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
