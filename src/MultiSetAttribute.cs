/*
 * Numbered set of attributes; setNo is text, not a number.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class MultiSetAttribute
    {
        public string setNo { get; set; }
        public List<Attribute> attributes { get; set; }
    }
}
