// Plain stand-ins for the outside services the scripts call: Firebase analytics and the ad manager
// (RALNELOR, and DMAD, the same manager under another name). Events are recorded in Host.Events;
// there is no ad network, so no interstitial shows unless a test sets Host.AdsShow
// (those shown are recorded in Host.Interstitials).
using UnityEngine;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		/// <summary>
		/// This only records the name. The real Firebase call sends the event out.
		/// </summary>
		public static void LogEvent(string name) { Host.Events.Add(name); }
	}
}

public class RALNELOR
{
	static readonly RALNELOR instance = new RALNELOR();

	public static RALNELOR Instance { get { return instance; } }

	public void LogEvent(string name) { Host.Events.Add(name); }

	public bool ShowInterstitial(string placement)
	{
		if (Host.AdsShow)
			Host.Interstitials.Add(placement);
		return Host.AdsShow;
	}

	public void ShowCustomMoreFun() { Host.MoreFunShown = true; }

	public void HideCustomMoreFun() { Host.MoreFunShown = false; }

	public string ShowMoreFun() { return "https://example.invalid/more-fun"; }

	public string ShowRateUs() { return "https://example.invalid/rate-us"; }
}

public class DMAD : RALNELOR
{
	static readonly DMAD instance = new DMAD();

	public static new DMAD Instance { get { return instance; } }
}
