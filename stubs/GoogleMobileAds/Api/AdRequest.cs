// A plain stand-in for the Google Mobile Ads plugin's AdRequest: the stand-in network needs nothing in it.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
