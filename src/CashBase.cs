/*
 * Base class for the platform cash backends. Every method is an empty default, so a backend
 * overrides only the requests its platform sends on.
 */
namespace Obdatec
{
    public abstract class CashBase
    {
        public virtual void init()
        {

        }

        public virtual void setDomainType(DomainType type)
        {

        }

        public virtual void getCashConfig()
        {

        }

        public virtual void reportBalance(int redBalance, int videoNumbs)
        {

        }


        public virtual void cashMoney(int type, string openid, string accessToken, float amount, int withdrawType)
        {

        }
    }
}
