// Stands in for the listener interfaces of the Zapr ad SDK's Unity package (global namespace), which the
// game's ZaprInterstitialAdPlugin calls back.
public interface IZaprInterstitialAdListener
{
	void onInterstitialAdReady();
	void onInterstitialAdShown();
	void onInterstitialAdClicked();
	void onInterstitialAdClosed();
	void onInterstitialAdError(string errorMessage);
}

public interface IZaprAdStatusListener
{
	void onAdAlreadyLoaded(string adUnitId);
	void onAdRequestBlocked(int seconds, string adUnitId);
}
