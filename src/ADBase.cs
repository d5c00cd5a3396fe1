/*
 * Base class for the platform ad backends, with do-nothing defaults so that a subclass overrides
 * only what its platform supports. By default every ad is reported as ready, allowed in any level
 * and existing, a position parameter reads as an empty string, and the video limit is 0.
 */
namespace Obdatec
{
    public abstract class ADBase
    {
        public virtual void init()
        {

        }

        public virtual void SetIsShowPcAd(bool isShow)
        {

        }


        public virtual void OpenAd(string adName)
        {

        }

        [System.Obsolete("此方法已过时")]
        public virtual void OpenAd(string adName, int width, int height, int x, int y)
        {

        }


        public virtual void OpenYsAd(string adName, int width, int height, int x, int y)
        {

        }

        public virtual void CloseAd(string adName)
        {

        }
        public virtual bool IsAdReady(string adName)
        {
            return true;
        }

        public virtual bool IsAdBeOpenInLevel(string adName, int level)
        {
            return true;
        }

        public virtual string GetAdPositionParam(string adName, string param)
        {
            return "";
        }

        public virtual bool IsAdTypeExist(string adType)
        {
            return true;
        }

        public virtual int GetVideoLimitOpenNum()
        {
            return 0;
        }

    }
}
