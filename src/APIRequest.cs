using System.Net.Http;
using System.Text;

namespace GRP_Premium
{
    /// <summary>
    /// Calls the getEntity gateway and the downstream endpoints. The reply's body is handed back
    /// in responseResult, and a call that fails throws.
    /// </summary>
    public class APIRequest
    {
        private static readonly HttpClient client = new HttpClient();

        public void callApi_Get(string url, ref string responseResult)
        {
            responseResult = ReadBody(client.GetAsync(url).GetAwaiter().GetResult());
        }

        /// <summary>
        /// POSTs the body as application/json.
        /// </summary>
        public void callApi(string url, string body, ref string responseResult)
        {
            StringContent content = new StringContent(body, Encoding.UTF8, "application/json");
            responseResult = ReadBody(client.PostAsync(url, content).GetAwaiter().GetResult());
        }

        private static string ReadBody(HttpResponseMessage response)
        {
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
    }
}
