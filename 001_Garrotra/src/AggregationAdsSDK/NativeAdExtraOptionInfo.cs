/*
 * Carries one extra native-ad option: where the logo is placed, as a NativeLogoLocation value.
 */
namespace AggregationAdsSDK
{

    public class NativeAdExtraOptionInfo
    {
        public NativeLogoLocation logoLocation { get; set; }
    }
}
