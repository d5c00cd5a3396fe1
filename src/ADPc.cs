/*
 * PC ad backend used on every platform other than Android: opens and closes do nothing, and every
 * ad reports ready. The show flag is kept in the static IsSimulated, so every instance shares it.
 */
using UnityEngine;

namespace Obdatec
{
    class ADPc : ADBase
    {
        public static bool IsSimulated = true;
        public static BannerDPS BannerDp = BannerDPS.DP_100;

        public override void OpenAd(string adName)
        {

        }

        public override bool IsAdReady(string adName)
        {
            return true;
        }

        public override void CloseAd(string adName)
        {

        }

        public override void OpenYsAd(string adName, int width, int height, int x, int y)
        {

        }

        public override void SetIsShowPcAd(bool isShow)
        {
            IsSimulated = isShow;
        }
    }
}
