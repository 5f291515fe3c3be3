/*
 * Checks Service1's date conversion directly, then drives GetRealtimePremium end to end over HTTP.
 * Each end-to-end case builds a Req_Struct with Request and sends it with Post. Before sending,
 * Post notes how many POSTs the server on port 8081 has recorded and the highest service_log id.
 * Afterwards it keeps only the POSTs and log rows that this call added. Body then picks the one
 * recorded POST whose path ends with a given suffix and parses its body, so the checks hold only
 * while nothing else posts or logs at the same time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using GRP_Premium;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GRP_Premium.Tests
{
    public class ReturnDateTests
    {
        [Fact]
        public void ReturnDate_TurnsYyyyMmDdIntoDdMmYyyy_KeepsOtherForms_AndGivesTodayForNull()
        {
            Service1 service = new Service1();
            // A zero-padded yyyy-MM-dd date is reordered, so 2024-03-05 becomes 05/03/2024, while
            // the unpadded 2024-3-5 comes back unchanged.
            Assert.Equal("05/03/2024", service.ReturnDate("2024-03-05"));
            Assert.Equal("2024-3-5", service.ReturnDate("2024-3-5"));
            // Null gives today's date in dd/MM/yyyy. The expected value uses the invariant culture
            // so that its slashes don't depend on the machine.
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), service.ReturnDate(null));
            // A server culture whose date separator is not a slash gives the same forms.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The de-DE culture separates dates with dots, so these checks show that ReturnDate
            // writes literal slashes whatever the current culture is.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("05/03/2024", service.ReturnDate("2024-03-05"));
                Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), service.ReturnDate(null));
            }
            finally
            {
                // Restoring the culture in finally keeps a failed assertion from leaving de-DE on
                // the thread for later tests.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }

    /// <summary>
    /// Posts to the service as start.sh hosts it, and reads what the stand-ins received and what the
    /// log tables hold. The tests of this class run one after another.
    /// </summary>
    public class GetRealtimePremiumTests
    {
        private const string ServiceUrl = "http://127.0.0.1:8080/GRP_Premium/Service1.svc/GetRealtimePremium";
        private const string ReceivedUrl = "http://127.0.0.1:8081/received";
        // The account that src/Database.sql creates, as src/Web.config names it.
        private const string Database = "Server=localhost;Database=GRP_Premium;User ID=grp_premium;Password=grp_premium";
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Description is the reply's Response.Description. Received holds only the POSTs recorded
        /// during this call, in the order they arrived. Logged holds request_uri and
        /// response_message of the service_log rows this call added, oldest first.
        /// </summary>
        private class Call
        {
            public string Description;
            public List<JObject> Received;
            public List<string[]> Logged;
        }

        /// <summary>
        /// Members are numbered from 1 in the order given and all are sent as non-proposers, so any
        /// Y in a forwarded list was set by the service. The fixed date 2026-12-01 is expected back
        /// as 01/12/2026.
        /// </summary>
        private static Req_Struct Request(string number, string status, params string[] memberCodes)
        {
            return new Req_Struct
            {
                policyno = number,
                paymentstatus = status,
                paymentDate = "2026-12-01",
                paymentAmount = "12500.00",
                memberGetRealtimePremium = memberCodes.Select((code, i) => new MemberGetRealtimePremium
                {
                    member_no = (i + 1).ToString(),
                    member_code = code,
                    member_Name = "Member " + code,
                    is_Proposer = "N"
                }).ToList()
            };
        }

        private static Call Post(Req_Struct req)
        {
            // Counting before the call lets Skip drop what earlier tests recorded. With 3 POSTs
            // recorded before and 6 after, Received holds the last 3.
            int receivedBefore = JArray.Parse(client.GetStringAsync(ReceivedUrl).Result).Count;
            // COALESCE gives 0 on an empty table, so the later id > @before query still returns
            // every new row.
            long loggedBefore = Convert.ToInt64(Query("SELECT COALESCE(MAX(id), 0) FROM service_log", 0).Single()[0]);
            StringContent body = new StringContent(JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json");
            // The reply body is a JSON string that holds JSON, so it is deserialized to a string
            // first and parsed again below.
            string reply = JsonConvert.DeserializeObject<string>(client.PostAsync(ServiceUrl, body).Result.Content.ReadAsStringAsync().Result);
            return new Call
            {
                Description = (string)JObject.Parse(reply)["Response"]["Description"],
                Received = JArray.Parse(client.GetStringAsync(ReceivedUrl).Result).Skip(receivedBefore).Cast<JObject>().ToList(),
                Logged = Query("SELECT request_uri, response_message FROM service_log WHERE id > @before ORDER BY id", loggedBefore)
            };
        }

        private static List<string[]> Query(string sql, long before)
        {
            List<string[]> rows = new List<string[]>();
            using (MySqlConnection connection = new MySqlConnection(Database))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                // Both queries go through this method, so @before is bound even when the SQL
                // doesn't use it.
                command.Parameters.AddWithValue("@before", before);
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes an array of strings in column order, with NULL columns
                        // kept as null rather than empty strings.
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : reader.GetValue(i).ToString()).ToArray());
                    }
                }
            }
            return rows;
        }

        private static JObject Body(Call call, string path)
        {
            // Single throws unless exactly one recorded POST ends with the path, so a missing or
            // repeated downstream call fails the test here.
            return JObject.Parse((string)call.Received.Single(r => ((string)r["path"]).EndsWith(path))["body"]);
        }

        [Fact]
        public void FailedPaymentOnARenewalQuote_IsForwardedUnderItsParentPolicy()
        {
            // The assertions expect the request to be forwarded under POL1001, with the quote
            // number kept as renewalquoteno and the first member, PC1001, marked as proposer.
            Call call = Post(Request("QU-1001", "Fail", "PC1001", "PC1002"));

            Assert.Equal("Success", call.Description);
            JObject forwarded = Body(call, "/realtimePremium");
            Assert.Equal("POL1001", (string)forwarded["policyno"]);
            Assert.Equal("QU-1001", (string)forwarded["renewalquoteno"]);
            Assert.Equal("01/12/2026", (string)forwarded["paymentDate"]);
            Assert.Equal(new[] { "Y", "N" }, forwarded["memberGetRealtimePremium"].Select(m => (string)m["is_Proposer"]));
            Assert.Equal("{\"customerIdentifier\":\"POL1001\"}", Body(call, "/cancelCall").ToString(Formatting.None));
            Assert.Equal("{\"acc_no\":\"POL1001\",\"data_status\":\"P\"}", Body(call, "/athenapi").ToString(Formatting.None));
            // The stop-call POST is expected last, after the downstream calls, and it must carry
            // the same body as the forwarded request.
            JObject stopCall = call.Received.Last();
            Assert.Equal("cloud-dev.ubona.com", (string)stopCall["host"]);
            Assert.Equal("/customvisapp/external/insurer_health_rug/stop-call", (string)stopCall["path"]);
            Assert.Equal(forwarded, JObject.Parse((string)stopCall["body"]));
            // The call's first log row should hold the SIT gateway address as its request URI and
            // the success reply as its message.
            Assert.Equal("https://esb-sit.insurer.example/GRP_Premium/Service1.svc/GetRealtimePremium", call.Logged[0][0]);
            Assert.Contains("\"Description\": \"Success\"", call.Logged[0][1]);
        }

        [Fact]
        public void HolderNotAmongTheMembers_IsAppended_AndAStatusOtherThanFailGivesC()
        {
            // Only PC1002 is sent, so PC1001 is expected to be appended as a second member,
            // numbered 2 and marked Y.
            Call call = Post(Request("QU-1001", "Success", "PC1002"));

            Assert.Equal("Success", call.Description);
            JToken[] members = Body(call, "/realtimePremium")["memberGetRealtimePremium"].ToArray();
            Assert.Equal(2, members.Length);
            Assert.Equal("N", (string)members[0]["is_Proposer"]);
            Assert.Equal(new[] { "2", "PC1001", "Asha Rao", "Y" }, members[1].Select(p => (string)((JProperty)p).Value));
            Assert.Equal("C", (string)Body(call, "/athenapi")["data_status"]);

            // A null status also gives C, so only Fail is expected to map to P.
            call = Post(Request("QU-1001", null, "PC1001"));
            Assert.Equal("Success", call.Description);
            Assert.Equal("C", (string)Body(call, "/athenapi")["data_status"]);
        }

        [Fact]
        public void HoldersWithoutPartyOrContactDetails_DoNotStopTheForwarding()
        {
            // QU-1004 has a holder without party, then PC1004 without contact details.
            Call call = Post(Request("QU-1004", "Fail", "PC1004"));

            Assert.Equal("Success", call.Description);
            Assert.Equal("Y", (string)Body(call, "/realtimePremium")["memberGetRealtimePremium"][0]["is_Proposer"]);
        }

        [Fact]
        public void AnEntityWithoutAParentPolicy_IsNotForwarded()
        {
            // QU-1002 has no parent attribute, QU-1003 has it empty.
            foreach (string number in new[] { "QU-1002", "QU-1003" })
            {
                // Each number must end with the parent-policy message and produce no downstream
                // POST at all.
                Call call = Post(Request(number, "Fail", "PC1001"));
                Assert.Equal("Parent policy not found", call.Description);
                Assert.Empty(call.Received);
            }
        }

        [Fact]
        public void TheGatewayFollowsTheNumbersShape_AndANumberWithoutEntityIsRefused()
        {
            // A QU- prefix is expected to select the SIT gateway with proposalNumber and a P-
            // prefix the prod gateway with policyNumber. Any other number goes to prod with
            // proposalNumber.
            string gateway = "-gateway.insurer.example/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?";
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "QU-9999", "https://sit" + gateway + "proposalNumber=QU-9999" },
                { "P-9999", "https://prod" + gateway + "policyNumber=P-9999" },
                { "9999", "https://prod" + gateway + "proposalNumber=9999" }
            };
            foreach (KeyValuePair<string, string> number in expected)
            {
                Call call = Post(Request(number.Key, "Fail", "PC1001"));
                Assert.Equal("Not getting correct response from getEntity", call.Description);
                // The gateway URL is expected in the second log row of the call, after the row for
                // the service request itself.
                Assert.Equal(number.Value, call.Logged[1][0]);
                Assert.Empty(call.Received);
            }
        }
    }
}
