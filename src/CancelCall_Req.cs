using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// The body sent to the cancelCall endpoint.
    /// </summary>
    public class CancelCall_Req
    {
        public string customerIdentifier { get; set; }
    }
}
