/*
 * Holds the core policy or proposal record from getEntity: product and policy codes, status, dates
 * kept as text, and lists of attributes, relations, members and collections. Properties typed
 * object accept any JSON value, including the nulls in the commented sample. GetData reads
 * basicdetailAttribute and relations from this type and no other property. Any property whose key
 * the JSON omits stays null.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class EntityDetails
    {
        //  "flag": null,
        //        "productCode": "P10773",
        //        "productName": "PLAN 'C'",
        //        "userCode": null,
        //        "policyBranch": "66",
        //        "policyTermUnit": "Y",
        //        "policyInceptionDate": "31/12/0001",
        //        "premiumDepositMode": null,
        //        "policyStatus": "8",
        //        "policySubStatus": "0",
        //        "premiumFrequency": null,
        //        "proposalNumber": null,
        //        "policyNumber": null,
        //        "policyExpiryDate": "31/12/0001",
        //        "policyTerm": "1",
        //        "baseCurrencyRate": null,
        //        "baseCurrency": null,
        //        "premiumCurrencyRate": null,
        //        "premiumCurrency": null,
        //        "entityType": null,
        //        "suppressFlag": null,

        public object flag { get; set; }
        public string productCode { get; set; }
        public string productName { get; set; }
        public object userCode { get; set; }
        /// <summary>
        /// Branch, status and sub-status codes are strings, so leading zeros and non-numeric codes
        /// survive binding.
        /// </summary>
        public string policyBranch { get; set; }
        public string policyTermUnit { get; set; }
        /// <summary>
        /// Dates are plain dd/MM/yyyy strings. Nothing parses them on deserialization, so any value
        /// is kept as text.
        /// </summary>
        public string policyInceptionDate { get; set; }
        public object premiumDepositMode { get; set; }
        public string policyStatus { get; set; }
        public string policySubStatus { get; set; }
        public object premiumFrequency { get; set; }
        public string proposalNumber { get; set; }
        public object policyNumber { get; set; }
        public string policyExpiryDate { get; set; }
        public string policyTerm { get; set; }
        public object baseCurrencyRate { get; set; }
        public object baseCurrency { get; set; }
        public object premiumCurrencyRate { get; set; }
        public object premiumCurrency { get; set; }
        public object entityType { get; set; }
        public object suppressFlag { get; set; }

        public ProposerAddress proposerAddress { get; set; }
        /// <summary>
        /// GetData searches this list for the "parent policy number for renewal" attribute. A null
        /// list makes that search throw into its outer catch.
        /// </summary>
        public List<BasicdetailAttribute> basicdetailAttribute { get; set; }
        public List<object> paymentInfo { get; set; }
        /// <summary>
        /// Links roles to parties. GetData treats the role "POLICY-HOL" as the policy holder and
        /// proposer.
        /// </summary>
        public List<Relation> relations { get; set; }
        /// <summary>
        /// Insured members, each with its own premiums, party and medical data.
        /// </summary>
        public List<Member> members { get; set; }
        public List<object> documents { get; set; }
        /// <summary>
        /// Requirement grids made of rows and columns.
        /// </summary>
        public List< Requirement> requirements { get; set; }
        public object policyPaymentCycleDetails { get; set; }
        public object notes { get; set; }
        public object endorsementDetails { get; set; }
        /// <summary>
        /// Collection entries, each with its own nested name/value list.
        /// </summary>
        public List<CollectionDetail> collectionDetail { get; set; }
        public object roleCode { get; set; }
        public object groupPolicyNumber { get; set; }
        public object categoryNumber { get; set; }
        public object groupPolicyHolderName { get; set; }
        public object groupPolicyholderCode { get; set; }
        public object hrGridType { get; set; }
        public object groupPolicyStartDate { get; set; }
        public object groupPolicyEndDate { get; set; }
        /// <summary>
        /// The str-prefixed fields carry company, location, product and branch values as plain
        /// strings.
        /// </summary>
        public string strCompany { get; set; }
        public string strCountry { get; set; }
        public string strLOB { get; set; }
        public string strState { get; set; }
        public string strProduct { get; set; }
        public string strProductId { get; set; }
        public string strProductName { get; set; }
        public string strBranchCode { get; set; }
        public object internalRequestRef { get; set; }
        /// <summary>
        /// The issue flags are strings, not booleans, so any text value binds.
        /// </summary>
        public string issueFlag { get; set; }
        public string registeredPlanName { get; set; }
        public string issueQuoteFlag { get; set; }
        public string issueQuoteConfirmFlag { get; set; }
        public object externalRequestKey { get; set; }

    }

}
