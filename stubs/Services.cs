// Plain stand-ins of the analytics, ad and cross-promotion services (Firebase Analytics,
// AdsCalling, RALNELOR, DMAD): they print what was asked; the rate-us and more-fun calls answer
// store addresses (placeholders: the real store ids are not in the project).
using UnityEngine;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name) => Engine.Print("FirebaseAnalytics.LogEvent " + name);
	}
}

public class AdsCalling
{
	public static AdsCalling Instance { get; } = new AdsCalling();
	public void ShowInterstitial() => Engine.Print("AdsCalling.ShowInterstitial");
	public void ShowCrossPromotion() => Engine.Print("AdsCalling.ShowCrossPromotion");
}

public class RALNELOR
{
	public static RALNELOR Instance { get; } = new RALNELOR();
	public void ShowCustomMoreFun() => Engine.Print("RALNELOR.ShowCustomMoreFun");
	public void HideCustomMoreFun() => Engine.Print("RALNELOR.HideCustomMoreFun");
	public string ShowRateUs() => Store.Ask("RALNELOR.ShowRateUs", Store.Rate);
	public string ShowMoreFun() => Store.Ask("RALNELOR.ShowMoreFun", Store.More);
}

public class DMAD
{
	public static DMAD Instance { get; } = new DMAD();
	public string ShowRateUs() => Store.Ask("DMAD.ShowRateUs", Store.Rate);
	public string ShowMoreFun() => Store.Ask("DMAD.ShowMoreFun", Store.More);
}

static class Store
{
	internal const string Rate = "market://details?id=com.doctor.game", More = "market://search?q=pub:DoctorGames";

	internal static string Ask(string call, string address)
	{
		Engine.Print(call);
		return address;
	}
}
