// Stand-in for the MobileCore ad network's Android plug-in: no ads, it only says that the offerwall is shown.
namespace UnityAndroid
{
	public class MobilecoreAndroid
	{
		public MobilecoreAndroid(UnityEngine.GameObject gameObject)
		{
		}
		public void ShowOfferwall() => System.Console.WriteLine("offerwall shown");
	}
}
