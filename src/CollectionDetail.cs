/*
 * Maps one collection entry from the getEntity JSON. JavaScriptSerializer fills properties by
 * name, so each property name must stay equal to its JSON key. Amounts and dates stay as text, and
 * collectionDetails holds further name/value pairs.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class CollectionDetail
    {
        //      "chequeType": null,
        //"collectionMode": null,
        //"transactionReferenceNumber": null,
        //"instrumentNumber": null,
        //"collectionDate": "03/08/2009",
        //"collectionAmount": null,
        //"collectionSource": null,
        //"instrumentAmount": null,
        //"premiumToCollect": "1000.00",
        //"receiptNumber": null,
       public string chequeType { get; set; }
       public string collectionMode { get; set; }
        public string transactionReferenceNumber { get; set; }
        public string instrumentNumber { get; set; }
        public string collectionDate { get; set; }
        public string collectionAmount { get; set; }
        public string collectionSource { get; set; }
        public string instrumentAmount { get; set; }
        public string premiumToCollect { get; set; }
        public string receiptNumber { get; set; }
        /// <summary>
        /// Nested list of extra name/value pairs under the same collection entry.
        /// </summary>
        public List<CollectionDetails> collectionDetails { get; set; }
    }
    /// <summary>
    /// Plain name/value pair; neither side is parsed.
    /// </summary>
    public class CollectionDetails
    {
        public string name { get; set; }
        public string value { get; set; }
    }
    
}
