/*
 * Name/value cell of a Row; value may arrive as null.
 */
using System.Web;

namespace GRP_Premium
{
    public class Column
    {
        //"name": "SR_NO",
        //            "value": null
        public string name { get; set; }
        public string value { get; set; }
    }
}
