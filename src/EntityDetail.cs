/*
 * Top of entityDetail: entity data, premium breakdown and payment cycles.
 */
using System.Web;

namespace GRP_Premium
{
    public  class EntityDetail
    {
        public EntityDetails entityDetails { get; set; }
        public PremiumDetail premiumDetails { get; set; }
        public object paymentCycles { get; set; }
    }
}
