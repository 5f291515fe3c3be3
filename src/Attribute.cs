using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A name/value attribute of a party detail, such as "Tax Status".
    /// </summary>
    public class Attribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
