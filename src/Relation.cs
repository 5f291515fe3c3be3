/*
 * Links a role to a party, with extra name/value relation attributes.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Relation
    {
        /// <summary>
        /// GetData compares this, upper-cased, against "POLICY-HOL".
        /// </summary>
        public string role { get; set; }
        public Party party { get; set; }
        public List<RelationAttribute> relationAttribute { get; set; }
    }

    public class RelationAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
