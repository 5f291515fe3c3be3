/*
 * Describes a person or organization from getEntity, with names, birth date and codes as text,
 * plus contact and attribute lists.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Party
    {
        public string indvOrOrg { get; set; }
        /// <summary>
        /// GetData matches this against member_code to find the proposer, and copies it into
        /// member_code when it appends one.
        /// </summary>
        public string partyCode { get; set; }
        public string initial { get; set; }
        public string firstName { get; set; }
        public object middleName { get; set; }
        public string lastName { get; set; }
        public object otherName { get; set; }
        public string businessName { get; set; }
        public string dateofBirth { get; set; }
        public object citizenshipId { get; set; }
        public string sex { get; set; }
        public string nationality { get; set; }
        public string occupation { get; set; }
        public object parentPartyCode { get; set; }
        public string effectiveDate { get; set; }
        public object company { get; set; }
        /// <summary>
        /// Becomes member_Name when GetData appends the holder as a new member.
        /// </summary>
        public string fullName { get; set; }
        public string partyStatus { get; set; }
        public List<ContactDetail> contactDetails { get; set; }
        public List<PartyDetail> partyDetails { get; set; }

    }
}
