/*
 * Plain data holder for one native ad: its block id, name, title, description, rating, action text
 * and the icon and main-image URLs.
 */
namespace AggregationAdsSDK
{
    public class NativeAdDataInfo
    {
        public string blockid { get; set; }
        public string adName { get; set; }
        public string title { get; set; }
        public string iconLocalURL { get; set; }
        public string[] mainfigureLocalImgUrls { get; set; }
        public string descriptionText { get; set; }
        public int rating { get; set; }
        public string actionLanguageText { get; set; }
    }
}
