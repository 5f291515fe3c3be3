/*
 * Follow-up status row of a medical test; every field is text and may be null.
 */
using System.Web;

namespace GRP_Premium
{
    public class MedicalTestFollowUpDetail
    {
        public string ppcFromStatus { get; set; }
        public string ppcToStatus { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public string latestIndicator { get; set; }
    }
}
