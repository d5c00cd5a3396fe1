using UnityEngine;

public class PayTypeDef : MonoBehaviour
{

    /// <summary>
    /// Channel codes are plain ints; values are not contiguous (8 and 12 are unused), so code must
    /// not treat them as a range.
    /// </summary>
    public  const int PAY_TYPE_Free = -1;
    public  const int PAY_TYPE_NOFEE = 0;//不计费
    //支付类
    public  const int PAY_TYPE_QPAY = 1;//QQ钱包
    public  const int PAY_TYPE_MM = 2;//MM支付
    public  const int PAY_TYPE_CMGAME = 3;//移动MM
    public  const int PAY_TYPE_UNI = 4;//沃支付计费(适用于手机沃商店应用)
    public  const int PAY_TYPE_UNIWo = 5;//沃支付计费(适用于所有Android设备)
    public  const int PAY_TYPE_CTEStore = 6;//天翼官方计费
    public  const int PAY_TYPE_Egame = 7;//电信E游戏平台
    public  const int PAY_TYPE_Telecom = 9;//电信支付
    public  const int PAY_TYPE_AliPay = 10;//支付宝支付
    public  const int PAY_TYPE_WXPay = 11;//微信支付(需微信开放平台签名)
    public  const int PAY_TYPE_NetPay = 13;//网银支付

    //应用类
    public  const int PAY_TYPE_Amigo = 100;//金立应用商店
    public  const int PAY_TYPE_Duoku = 101;//多酷
    public  const int PAY_TYPE_Kugou = 102;//酷狗
    public  const int PAY_TYPE_360 = 103;//360
    public  const int PAY_TYPE_OPPO = 104;//OPPO
    public  const int PAY_TYPE_Anzhi = 105;//安智市场
    public  const int PAY_TYPE_Mi = 106;//小米微支付
    public  const int PAY_TYPE_Vivo = 107;//Vivo支付
    public  const int PAY_TYPE_MiWeChat = 108;//微信微支付
    public  const int PAY_TYPE_Meizu = 109;//魅族应用商店支付
    public  const int PAY_TYPE_UC = 110;//UC应用商店支付
    public  const int PAY_TYPE_Midas = 111;//米大师支付
    public  const int PAY_TYPE_GooglePlay = 112;//GooglePlay支付
    public  const int PAY_TYPE_Huawei = 113;//华为支付
    public  const int PAY_TYPE_YSDK = 114;//应用宝
    public  const int PAY_TYPE_COOLPAD = 115;//酷派

    public  const int PAY_TYPE_AliGame = 116;//阿里游戏中心
}
