using System.Web;

namespace GRP_Premium
{
    /// <summary>
    /// A benefit of a member. GetData reads none of its fields.
    /// </summary>
    public class Benefit
    {
    }
}
