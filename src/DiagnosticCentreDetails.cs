using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// Diagnostic centre data for a medical test. Every field is object, so nulls deserialise as
    /// they are.
    /// </summary>
    public class DiagnosticCentreDetails
    {

        //"dcid": null,
        //            "dcName": null,
        //            "dccity": null,
        //            "dcState": null,
        //            "dcAdress": null,
        //            "dcPinCode": null,
        //            "dcCategory": null
        public object dcid { get; set; }
        public object dcName { get; set; }
        public object dccity { get; set; }
        public object dcState { get; set; }
        public object dcAdress { get; set; }
        public object dcPinCode { get; set; }
        public object dcCategory { get; set; }
       

    }
}
