using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A name/value attribute of the entity. GetData looks here for the parent policy number.
    /// </summary>
    public class BasicdetailAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
