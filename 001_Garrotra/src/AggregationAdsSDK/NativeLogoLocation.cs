namespace AggregationAdsSDK
{
    /// <summary>
    /// Where a native ad's logo is placed; the native SDK defines the positions.
    /// </summary>
    public enum NativeLogoLocation
    {
    }
}
