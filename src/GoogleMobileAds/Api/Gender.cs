/*
 * Gender values with fixed integer codes: Unknown 0, Male 1, Female 2.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown = 0, Male = 1, Female = 2 }
}
