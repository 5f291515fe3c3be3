/*
 * Party attribute: either a single name/value Attribute or a list of numbered attribute sets, and
 * either may be null.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class PartyDetail
    {
        //    "attributes": {
        //    "name": "Tax Status",
        //            "value": "0004"
        //        },
        //        "multiSetAttribute": null
        public Attribute attributes { get; set; }
        public List<MultiSetAttribute> multiSetAttribute { get; set; }
    }
}
