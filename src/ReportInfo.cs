/*
 * Data holder for a report reply with two string properties, msg and ret.
 */
namespace Obdatec
{
    public class ReportInfo
    {
        public string msg
        {
            get;
            set;
        }
        public string ret
        {
            get;
            set;
        }
    }
}
