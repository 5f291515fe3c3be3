/*
 * Recursive name/value node; premiumDetails nests child entries to any depth.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class PremiumDetail
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<PremiumDetail> premiumDetails { get; set; }
    }
}
