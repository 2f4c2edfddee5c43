// Stand-in for the three Google Mobile Ads type names that the project's ad interfaces mention.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
