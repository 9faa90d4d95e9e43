// Stand-ins for the ad and analytics services that AdsHandler hands on to: a Chartboost
// interstitial, an AdMob interstitial and Google Analytics screen views. They are not rebuilt and
// reach no server: the ads have nothing to show and only print the request; the analytics prints
// each screen's name and keeps the screens logged.
using System;
using System.Collections.Generic;

public static class Chartboost
{
	public static void ShowInterstitial () => Console.WriteLine ("Chartboost: interstitial asked for, none to show");
}

public static class AdMob
{
	public static void ShowInterstitial () => Console.WriteLine ("AdMob: interstitial asked for, none to show");
}

public static class GoogleAnalytics
{
	public static readonly List<string> Screens = new List<string> ();

	public static void LogScreen (string name)
	{
		Screens.Add (name);
		Console.WriteLine ("Google Analytics: screen " + name);
	}
}
