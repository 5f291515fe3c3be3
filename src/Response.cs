/*
 * Status block of the getEntity reply: a code, a message and a list of typed messages.
 */
using System.Collections.Generic;
using System.Web;

namespace GRP_Premium
{
    public class Response
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public List<Message> messages { get; set; }
    }
    /// <summary>
    /// One coded message with its type and text.
    /// </summary>
    public class Message
    {
        public string messageCode { get; set; }
        public string messageType { get; set; }
        public string messageDescription { get; set; }
    }
}
