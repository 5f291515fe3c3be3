/*
 * One address and contact entry of a party. When a parent policy is found, GetData takes the
 * policy holder's first entry whose typeOfContact is "Mailing/Communication" and copies its
 * mobileNumber and email1.
 */
using System.Web;

namespace GRP_Premium
{
    public class ContactDetail
    {
        /// <summary>
        /// A null value here throws when GetData compares it.
        /// </summary>
        public string typeOfContact { get; set; }
        public string effectiveDate { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public object addressLine3 { get; set; }
        public string pinCode { get; set; }
        public string districtCode { get; set; }
        public string cityCode { get; set; }
        public string stateCode { get; set; }
        public string countryCode { get; set; }
        public object telephoneNumber { get; set; }
        public string mobileNumber { get; set; }
        public object faxNumber { get; set; }
        public string whatsappNumber { get; set; }
        public string email1 { get; set; }
        public object email2 { get; set; }
        public object email3 { get; set; }
    }

}
