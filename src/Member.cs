/*
 * Describes one insured member from getEntity: premium figures and dates as text, the member's
 * party record, and nested detail, questionnaire, benefit, requirement, medical and status-history
 * lists.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Member
    {
        public object deleteIndicator { get; set; }
        public string inceptionDate { get; set; }
        /// <summary>
        /// Premiums, loading and discount stay strings; nothing here parses them.
        /// </summary>
        public string grosspremium { get; set; }
        public string netpremium { get; set; }
        public string loading { get; set; }
        public string discount { get; set; }
        public string expiryDate { get; set; }
        public Party party { get; set; }
        public List<MemberDetail> memberDetails { get; set; }
        public List<Questionnaire> questionnaire { get; set; }
        public object additionalQuestionnaire { get; set; }
        public List<Benefit> benefits { get; set; }
        public List< Requirement> requirement { get; set; }
        public List<MedicalDetail> medicalDetails { get; set; }
        public List<object> medicalDigitization { get; set; }
        public UpsellDetails upsellDetails { get; set; }
        public object upsellPropensityDetails { get; set; }
        /// <summary>
        /// The snake_case name must match the JSON key for binding.
        /// </summary>
        public List<MemberStatusHistoryDetail> member_status_history_details { get; set; }

    }
}
