using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// The body sent to the athenapi endpoint. data_status is "P" for a failed payment, else "C".
    /// </summary>
    public class Athena_Req
    {
        public string acc_no { get; set; }
        public string data_status { get; set; }
    }
}
