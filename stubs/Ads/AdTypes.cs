// Stand-ins for the ad plug-in's AdSize and AdRequest: empty, since src/ only names them.
namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}
