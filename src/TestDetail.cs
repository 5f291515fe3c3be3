/*
 * Test category with a list of untyped test identifiers.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class TestDetail
    {
        public string testCategory { get; set; }
        public List<object> testIds { get; set; }
    }
}
