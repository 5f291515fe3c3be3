using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A medical test record for a member, with the shape shown in the sample below.
    /// </summary>
    public class MedicalDetail
    {
     
        //"medicalDetails": [
        //    {
        //        "medicalTestNumber": "27073286528148",
        //        "appointmentCode": "17273411728162",
        //        "appointmentDate": "",
        //        "status": "Y",
        //        "testType": "B",
        //        "tpaName": null,
        //        "tpaRegistrationId": null,
        //        "medicalTestFollowUpDetails": [
        //            {
        //                "ppcFromStatus": null,
        //                "ppcToStatus": null,
        //                "fromDate": null,
        //                "toDate": null,
        //                "latestIndicator": null
        //            }
        //        ],
        //        "testDetails": [
        //            {
        //                "testCategory": "Thyroid",
        //                "testIds": [
        //                    "Thyroid Profile - T3, T4 and TSH"
        //                ]
        //            }
        //        ],
        //        "diagnosticCentreDetails": {
        //            "dcid": null,
        //            "dcName": null,
        //            "dccity": null,
        //            "dcState": null,
        //            "dcAdress": null,
        //            "dcPinCode": null,
        //            "dcCategory": null
        //        }
        //    }
        //]
        public string medicalTestNumber { get; set; }
        public string appointmentCode { get; set; }
        public string appointmentDate { get; set; }
        public string status { get; set; }
        public string testType { get; set; }
        public string tpaName { get; set; }
        public string tpaRegistrationId { get; set; }
        /// <summary>
        /// Follow-up status rows. All of their fields may be null.
        /// </summary>
        public List<MedicalTestFollowUpDetail> medicalTestFollowUpDetails { get; set; }
        public List<TestDetail> testDetails { get; set; }
        /// <summary>
        /// This is a single object, not a list.
        /// </summary>
        public DiagnosticCentreDetails diagnosticCentreDetails { get; set; }

    }
}
