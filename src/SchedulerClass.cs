/*
 * Contact payload that GetData builds from the policy holder. Email1 and Number2 hold the email
 * and mobile, ProposalNumber holds the number sent, and the other fields are left empty.
 */
using System.Web;

namespace GRP_Premium
{
    public class SchedulerClass
    {
        //{
        //  "Email1": "",
        //  "Email2": "",
        //  "Number1":"",
        //  "Number2": "",
        //  "ProposalNumber":""
        //}
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Number1 { get; set; }
        public string Number2 { get; set; }
        public string ProposalNumber { get; set; }
    }
}
