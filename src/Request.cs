/*
 * Defines the GetRealtimePremium request body. Before forwarding, GetData rewrites paymentDate to
 * dd/MM/yyyy, policyno to the parent policy, renewalquoteno to the number sent, and the member
 * proposer flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel.Web;

namespace GRP_Premium
{
    public class MemberGetRealtimePremium
    {
        public string member_no { get; set; }

        public string member_code { get; set; }

        public string member_Name { get; set; }
        /// <summary>
        /// Typed object. When a parent policy is found, GetData sets it to "N" for every member,
        /// then to "Y" for the matched or appended holder.
        /// </summary>
        [DefaultValue("N")]
        public object is_Proposer { get; set; }
        
    }
    public class Req_Struct
    {
        

        public string policyno { get; set; }

        public string renewalquoteno { get; set; }

        public string paymentstatus { get; set; }

        public string paymentDate { get; set; }
		
		public string paymentTime { get; set; }

        public string paymentAmount { get; set; }

        public string autoDebitFlag { get; set; }

        public string registrationStatus { get; set; }

        public string policyStatus { get; set; }

        public string paymentFailureReason { get; set; }

        public List<MemberGetRealtimePremium> memberGetRealtimePremium { get; set; }
    }
    
}
