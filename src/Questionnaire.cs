using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A question answer, keyed by code. The value may be null.
    /// </summary>
    public class Questionnaire
    {
        //"code": "Q1000486",
        //"name": "Q1000486",
        //"value": null
        public string code { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }
}
