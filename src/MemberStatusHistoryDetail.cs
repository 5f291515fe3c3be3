/*
 * One entry of a member's status history, with status, sub-status, date, user and remarks, all as
 * text.
 */
using System.Web;

namespace GRP_Premium
{
    public class MemberStatusHistoryDetail
    {

        public string member_status { get; set; }
        public string member_substatus { get; set; }
        public string effective_date { get; set; }
        public string user { get; set; }
        public string remarks { get; set; }

    }
}
