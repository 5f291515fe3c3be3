/*
 * Declares one WCF operation: a JSON POST to /GetRealtimePremium that binds its body to Req_Struct
 * and returns a plain string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
namespace GRP_Premium
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetRealtimePremium")]
        string GetData(Req_Struct req);
    }
}
