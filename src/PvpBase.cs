/*
 * Base for match backends in which every method is an empty virtual, so any request a subclass
 * does not override is a silent no-op.
 */
namespace Obdatec
{
    public abstract class PvpBase
    {
        public virtual void init()
        {
        }

        /// <summary>
        /// The manager sends three empty strings here for a guest login.
        /// </summary>
        public virtual void pvpLogin(string openId, string nickName, string head)
        { 
        }
        public virtual void pvpGameStart(string matchId)
        { 
        }
        public virtual void pvpReceiveAward(string transId)
        { 
        }
        public virtual void pvpWithDraw(string awardId)
        { 
        }
        public virtual void pvpAdReport(int ecpm)
        { 
        }
        public virtual void pvpWithDrawList(int page, int offset)
        { 
        }
        public virtual void pvpBindWX(string openid, string nickName, string head)
        { 
        }
        public virtual void pvpTicketReport(int ticketNum, int type)
        { 
        }
    }
}
