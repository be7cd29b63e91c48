// Stand-in for the ad service's plug-in: it shows no ads and prints each ad the game hides.
public class AdsManager
{
    static readonly AdsManager instance = new AdsManager();

    public static AdsManager SharedObject() => instance;

    public void HideAdmobInterstitial() => Console.WriteLine("ads: interstitial hidden");

    public void HideBanner() => Console.WriteLine("ads: banner hidden");
}
