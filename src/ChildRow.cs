using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A child row of a requirement row. GetData reads none of its fields.
    /// </summary>
    public class ChildRow
    {
    }
}
