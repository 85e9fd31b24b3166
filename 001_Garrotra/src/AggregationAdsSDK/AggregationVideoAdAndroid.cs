/*
 * Declares an empty component type with no members of its own.
 */
using UnityEngine;
namespace AggregationAdsSDK
{
    public class AggregationVideoAdAndroid : MonoBehaviour
    {
    }
}
