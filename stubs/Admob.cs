// Stand-in for the AdMob ad service: no ads are fetched or shown; an interstitial is printed.
namespace NewAdmob {
	public static class Admob {
		public static void ShowInterstitial(){ System.Console.WriteLine("ad interstitial"); }
	}
}
