/*
 * Grid row: named cells plus nested child rows.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Row
    {
        public List<Column> columns { get; set; }
        public List<ChildRow> childRows { get; set; }
    }
}
