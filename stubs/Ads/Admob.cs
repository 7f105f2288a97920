// Stand-in for the ad plug-in (class Admob): no network, no ads. The calls only record whether the
// banner is showing and how many full-screen ads were asked for.
public static class Admob
{
	public static bool bannerShowing;
	public static int interstitialsAsked;

	public static void showBanner() { bannerShowing = true; }
	public static void hideBanner() { bannerShowing = false; }
	public static void showInterBanner() { interstitialsAsked++; }
}
