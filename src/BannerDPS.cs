/*
 * Enum holding a single value, DP_100.
 */
namespace Obdatec
{
    public enum BannerDPS
    {
        DP_100
    }
}
