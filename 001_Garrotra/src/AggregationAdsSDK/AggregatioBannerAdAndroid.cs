/*
 * Declares AggregatioBannerAdAndroid, a public class with no members or behavior.
 */
using AggregationAdsSDK;
using UnityEngine;

namespace AggregationAdsSDK
{
    public class AggregatioBannerAdAndroid
    {
    }
}
