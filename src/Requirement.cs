/*
 * Grid of rows; Requirement and Requirements have the same shape.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Requirement
    {
        public List<Row> rows { get; set; }
    }
    public class Requirements
    {
        public List<Row> rows { get; set; }
    }

}
