using UnityEngine;

/// <summary>
/// The game's ad and analytics handler. Like GameManager, it is a plain class created on first
/// use, and each call hands on to the service that it names.
/// </summary>
public class AdsHandler 
{
	private static AdsHandler instance;

	private AdsHandler (){}

	public static AdsHandler Instance
	{ 
		get 
		{ 
			if (instance == null) 
			{ 
				instance = new AdsHandler();
			} 
			return instance; 
		}
	}

	public void ShowChartboost ()
	{
		Chartboost.ShowInterstitial ();
	}

	public void ShowAdmobInterstitial ()
	{
		AdMob.ShowInterstitial ();
	}

	public void LogScreenGoogleAnalytic (string screenName)
	{
		GoogleAnalytics.LogScreen (screenName);
	}
}
