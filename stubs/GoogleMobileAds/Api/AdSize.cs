// A plain stand-in for the Google Mobile Ads plugin's AdSize: only the size the game asks for.
namespace GoogleMobileAds.Api
{
    // The size of a banner ad.
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width { get; private set; }

        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
