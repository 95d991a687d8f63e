// A plain stand-in for the Google Mobile Ads plugin's AdSize: only the size the game asks for.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
