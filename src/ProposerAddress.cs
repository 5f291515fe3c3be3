/*
 * Wraps the proposer's contact entries in a single list property.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class ProposerAddress
    {
        public List<ContactDetail> contactDetails { get; set; }
    }
}
