/*
 * Ad kinds tagged for analytics: BANNER, INST and VIDEO.
 */
namespace com.norriria.gameworks
{
    public enum ADAnalyticsType
    {
        BANNER,
        INST,
        VIDEO
    }
}
