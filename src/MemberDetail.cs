/*
 * Name/value attribute of a member, with an untyped multiset slot.
 */
using System.Web;

namespace GRP_Premium
{
    public class MemberDetail
    {
        public string name { get; set; }
        public string value { get; set; }
        public object multisetAttribute { get; set; }
    }


}
