/*
 * Holds a single flag, isGame, for a native ad's details.
 */
namespace AggregationAdsSDK
{
    public class NativeAdDetailsInfo
    {
        public bool isGame { get; set; }
    }
}
