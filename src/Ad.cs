using UnityEngine;
using Obdatec;
using Obdatec.Extend;

public class Ad : MonoBehaviour
{
    // Use this for initialization

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void onBannerClick() {

        // Opens the "banner" position with no callback, so no result is reported back and the
        // sound is not muted.
        MonoSingleton<ADManager, ADBase>.Instance.OpenAd("banner");


    }


}
