/*
 * Top-level getEntity reply: entity data plus a response status block.
 */
using System.Web;

namespace GRP_Premium
{
    public class GetEntity_Resp
    {
        public EntityDetail entityDetail { get; set; }
        public Response response { get; set; }
    }
}
