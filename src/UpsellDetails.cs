/*
 * Upsell sum insured and premiums, all kept as text.
 */
using System.Web;

namespace GRP_Premium
{
    public class UpsellDetails
    {
        public string upsellSumInsured { get; set; }
        public string upsellNetPremium { get; set; }
        public string upsellGrossPremium { get; set; }
    }
}
