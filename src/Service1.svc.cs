/*
 * Handles the GetRealtimePremium POST. GetData normalizes the payment date and fetches the policy
 * or proposal from getEntity. Only when the entity carries a non-empty parent policy number for
 * renewal does it rewrite the request around that parent, mark the policy holder as proposer, and
 * send a payload to each configured endpoint plus one stop-call address, choosing each body by a
 * substring of the URL. Logging goes through DAL stored procedures: sp_TPA_InsertServiceLog
 * returns a row id, SP_UpdateLogs later attaches the response to that id, and
 * SP_TPA_InsertErrorLog records exceptions. Each hand-built JSON reply carries Code 0 and a
 * Description of the outcome.
 */
using System;
using System.Globalization;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Script.Serialization;
using System.Configuration;
using System.Web.Services;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Mime;
using log4net;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace GRP_Premium
{
    /// <summary>
    /// Has no fields. GetData creates its own APIRequest, DAL and parameter table per call, so
    /// calls share no state here.
    /// </summary>
    public class Service1 : IService1
    {

        /// <summary>
        /// Any path that reaches a return yields a status string. The try starts after setup, so a
        /// throw before it, such as a missing underlying_url setting failing in Split, leaves
        /// GetData as an exception.
        /// </summary>
        public string GetData(Req_Struct req)
        {
            string stringAPI = ConfigurationManager.AppSettings["underlying_url"];
            // Split keeps empty entries, so a trailing ';' in the setting adds an empty URL that
            // the endpoint loop still visits.
            string[] urls = stringAPI.Split(';');
            bool foundProposer = false;
            string proposerMobile = string.Empty;
            string proposerEmail = string.Empty;
            // Rewritten before anything is serialized, so the logged request and finalJson carry
            // dd/MM/yyyy (see ReturnDate).
            req.paymentDate = ReturnDate(req.paymentDate);
            // Copy of the configured URLs. One stop-call address is appended below, so the loop
            // visits the configured count plus one.
            List<string> finalLst = urls.ToList();

            APIRequest objApiRequest = new APIRequest();
            // One table is reused for every stored-procedure call. It is cleared before each fill
            // so parameters from an earlier call do not carry into the next.
            Hashtable htParams = new Hashtable();
            DAL objDAL = new DAL();
            // Returned as is if an exception hits before any branch assigns a reply.
            string responseResult = "Default response";

         
            #region get entity....................................

            #region consume getEntity

            string policyNum = string.Empty;
            // A null policyno leaves the number empty. An empty number matches neither "QU-" nor
            // "-", so it takes the last branch with an empty proposalNumber.
            if (req.policyno != null)
            {
                policyNum = req.policyno;
            }

            string url = string.Empty;
            // Escaped for the query string; for example, "A/B 1" becomes "A%2FB%201".
            string encodedPolicyNum = Uri.EscapeDataString(policyNum);
            // Tested first because every "QU-" number also contains "-"; swapping the checks would
            // send such numbers to the policyNumber lookup. This case uses a different gateway
            // host and its own stop-call address.
            if (policyNum.Contains("QU-"))
            {
                url = string.Concat(@"https://sit-gateway.insurer.example/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?proposalNumber=", encodedPolicyNum);
                finalLst.Add("https://cloud-dev.ubona.com/customvisapp/external/insurer_health_rug/stop-call");
            }
            else if (policyNum.Contains("-"))
            {
                // Any other hyphenated value is queried as a policy number.
                url = string.Concat(@"https://prod-gateway.insurer.example/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?policyNumber=", encodedPolicyNum);
                finalLst.Add("https://cloud-dev.ubona.com/customvisapp/external/insurer_health/stop-call");
            }
            else
            {

                // No hyphen: queried as a proposal number on the same host as the policyNumber
                // case.
                url = string.Concat(@"https://prod-gateway.insurer.example/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?proposalNumber=", encodedPolicyNum);
                finalLst.Add("https://cloud-dev.ubona.com/customvisapp/external/insurer_health/stop-call");
            }

            string entityResult = string.Empty;
            // Set only when getEntity names a non-empty parent policy; every later step beyond the
            // lookup depends on it.
            bool isParentPolicyFound = false;

            #endregion

            try
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                // Captures the request after the date rewrite but before parent substitution, for
                // the incoming-request log row.
                var jsonResult = js.Serialize(req);

                //log req
                htParams.Clear();
                // Row for the incoming call. iLogId is kept so the final reply can be attached at
                // the end of the try.
                htParams.Add("@RequestUri", "https://esb-sit.insurer.example/GRP_Premium/Service1.svc/GetRealtimePremium");
                htParams.Add("@RequestMessage", jsonResult);
                int iLogId = objDAL.execute_sprc_with_return("sp_TPA_InsertServiceLog", htParams);
                htParams.Clear();
                htParams.Add("@RequestUri", url);
                htParams.Add("@RequestMessage", string.Empty);
                // The entity log row is opened with an empty body before the GET, then completed
                // by SP_UpdateLogs with the raw reply.
                int iEntityLogId = objDAL.execute_sprc_with_return("sp_TPA_InsertServiceLog", htParams);


                // entityResult is passed by ref for the call to fill. It starts empty, so a null
                // below can only come from this call.
                objApiRequest.callApi_Get(url, ref entityResult);

                htParams.Clear();
                htParams.Add("@Id", iEntityLogId);
                htParams.Add("@ResMessage", entityResult);
                objDAL.execute_sprc("SP_UpdateLogs", htParams);

                if (entityResult == null)
                {
                    responseResult = "{\r\n  \"Response\":\r\n        {\r\n          \"Code\": \"0\",\r\n          \"Description\": \"Not getting response from getEntity\"\r\n        }\r\n}";
                }
                else if (entityResult.Contains("\"entityDetail\":null"))
                {
                    // Plain substring test: it matches only the compact form "entityDetail":null,
                    // with no space after the colon.
                    responseResult = "{\r\n  \"Response\":\r\n        {\r\n          \"Code\": \"0\",\r\n          \"Description\": \"Not getting correct response from getEntity\"\r\n        }\r\n}";
                }
                else
                {
                    // Malformed JSON, or a missing entityDetail, entityDetails or
                    // basicdetailAttribute, surfaces as an exception handled by the outer catch.
                    GetEntity_Resp entityResp = new JavaScriptSerializer().Deserialize<GetEntity_Resp>(entityResult);

                    EntityDetail entityDetail = entityResp.entityDetail;
                    EntityDetails entityDetails = entityDetail.entityDetails;
                    List<BasicdetailAttribute> basicdetailAttribute = entityDetails.basicdetailAttribute;
                    foreach (BasicdetailAttribute att in basicdetailAttribute)
                    {
                        // The name match ignores case. The first attribute with that name ends the
                        // search, and an empty value stops it without setting the flag, so a later
                        // duplicate is never read.
                        if (att.name.ToLower().Equals("parent policy number for renewal"))
                        {
                            if (!string.IsNullOrEmpty(att.value))
                            {
                                isParentPolicyFound = true;
                                // From here req.policyno holds the parent policy number while
                                // policyNum keeps the number the caller sent. For example, a
                                // request for "QU-12" with parent "P-9" forwards policyno "P-9"
                                // and renewalquoteno "QU-12".
                                req.policyno = att.value;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    if (isParentPolicyFound)
                    {
                        // Every member starts as non-proposer, so only members matched to a
                        // policy-holder relation below end up "Y".
                        foreach (var item in req.memberGetRealtimePremium)
                        {
                            item.is_Proposer = "N";
                        }

                        List<Relation> relations = entityDetails.relations;
                        foreach (Relation relation in relations)
                        {
                            // The role is compared upper-cased, so "policy-hol" also matches. A
                            // null role throws into the outer catch.
                            if (relation.role.ToUpper().Equals("POLICY-HOL"))
                            {
                                // A missing party yields an empty list. The first
                                // "Mailing/Communication" entry (case-sensitive) supplies the
                                // contact, and a later policy-holder relation overwrites values an
                                // earlier one set.
                                foreach (var item in relation.party?.contactDetails ?? new List<ContactDetail>())
                                {
                                    if (item.typeOfContact.Equals("Mailing/Communication"))
                                    {
                                        proposerMobile = item.mobileNumber;
                                        proposerEmail = item.email1;
                                        break;
                                    }
                                }
                                foreach (var item in req.memberGetRealtimePremium)
                                {
                                    // Only the first member whose member_code equals the holder's
                                    // partyCode is marked; the comparison is case-sensitive.
                                    if (item.member_code.Equals(relation.party?.partyCode))
                                    {
                                        item.is_Proposer = "Y";
                                        foundProposer = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // If no member matched, the first policy-holder relation is appended as a
                        // new proposer. With no such relation, the list is left as is.
                        if (!foundProposer)
                        {
                            foreach (Relation relation in relations)
                            {
                                if (relation.role.ToUpper().Equals("POLICY-HOL"))
                                {
                                    MemberGetRealtimePremium proposer = new MemberGetRealtimePremium();
                                    // Numbered one past the current count; for example, three
                                    // members give "4".
                                    proposer.member_no = (req.memberGetRealtimePremium.Count + 1).ToString();
                                    proposer.member_code = relation.party?.partyCode;
                                    proposer.member_Name = relation.party?.fullName;
                                    proposer.is_Proposer = "Y";
                                    req.memberGetRealtimePremium.Add(proposer);
                                    break;
                                }
                            }
                        }
                        req.renewalquoteno = policyNum;
                        // Body for generic endpoints, serialized after the proposer flags and
                        // renewalquoteno are set.
                        var finalJson = js.Serialize(req);

                        #region cancelCall

                        CancelCall_Req reqbody = new CancelCall_Req();
                        // Identifies the call by the parent policy number, not by the number the
                        // caller sent.
                        reqbody.customerIdentifier = req.policyno;

                        // Both contact values stay empty if no mailing contact was found for the
                        // holder.
                        SchedulerClass scheduler = new SchedulerClass();
                        scheduler.Email1 = proposerEmail;
                        scheduler.Number2 = proposerMobile;
                        scheduler.ProposalNumber = policyNum;
                        scheduler.Email2 = string.Empty;
                        scheduler.Number1 = string.Empty;
                        var clevertapJson = js.Serialize(scheduler);
                        var requestBodyJson = js.Serialize(reqbody);
                       

                        #endregion

                        #region athena

                        Athena_Req athenaReq = new Athena_Req();
                        // Keyed by the parent policy number as well.
                        athenaReq.acc_no = req.policyno;
                        // Only "fail", in any case, maps to "P". Every other status, whatever its
                        // text, and a missing one map to "C".
                        if ("fail".Equals(req.paymentstatus?.ToLower()))
                        {
                            athenaReq.data_status = "P";
                        }
                        else
                        {
                            athenaReq.data_status = "C";
                        }
                        var athenaJson = js.Serialize(athenaReq);

                        #endregion

                        // Reassigned by each insert, so SP_UpdateLogs closes the row of the
                        // current endpoint.
                        int iEndpointLogId = 0;
                        for (var i = 0; i <  finalLst.Count; i++)
                        {
                            try
                            {

                                htParams.Clear();
                                htParams.Add("@RequestUri",  finalLst[i]);

                                // The body is chosen by a case-sensitive substring of the URL,
                                // with "cancelCall" checked before "athenapi". The stop-call
                                // address appended earlier contains neither, so it gets finalJson.
                                if ( finalLst[i].Contains("cancelCall"))
                                {
                                    htParams.Add("@RequestMessage", requestBodyJson);
                                    iEndpointLogId = objDAL.execute_sprc_with_return("sp_TPA_InsertServiceLog", htParams);

                                    objApiRequest.callApi( finalLst[i], requestBodyJson, ref responseResult);
                                }
                                else if ( finalLst[i].Contains("athenapi"))
                                {
                                    htParams.Add("@RequestMessage", athenaJson);
                                    iEndpointLogId = objDAL.execute_sprc_with_return("sp_TPA_InsertServiceLog", htParams);

                                    objApiRequest.callApi( finalLst[i], athenaJson, ref responseResult);
                                }
                                else
                                {
                                    htParams.Add("@RequestMessage", finalJson);
                                    iEndpointLogId = objDAL.execute_sprc_with_return("sp_TPA_InsertServiceLog", htParams);

                                    objApiRequest.callApi( finalLst[i], finalJson, ref responseResult);
                                }

                                // Stores the endpoint's raw reply before responseResult is
                                // overwritten with the success message.
                                htParams.Clear();
                                htParams.Add("@Id", iEndpointLogId);
                                htParams.Add("@ResMessage", responseResult);
                                objDAL.execute_sprc("SP_UpdateLogs", htParams);

                                // Reset after each successful call, so the reply reflects the last
                                // endpoint. If the first of three fails and the other two succeed,
                                // GetData still reports Success.
                                responseResult = "{\r\n  \"Response\":\r\n        {\r\n          \"Code\": \"0\",\r\n          \"Description\": \"Success\"\r\n        }\r\n}";
                            }
                            catch (Exception ex)
                            {
                                // A per-endpoint failure is logged with its URL, and the loop
                                // moves on to the next URL.
                                htParams.Clear();
                                htParams.Add("@RequestUri",  finalLst[i]);

                                htParams.Add("@ErrorMessage", ex.Message);
                                htParams.Add("@StackTrace", ex.StackTrace);
                                objDAL.execute_sprc("SP_TPA_InsertErrorLog", htParams);

                                responseResult = "{\r\n  \"Response\":\r\n        {\r\n          \"Code\": \"0\",\r\n          \"Description\": \"Exception in underlying API call\"\r\n        }\r\n}";
                            }
                        }
                    }
                    else
                    {
                        responseResult = "{\r\n  \"Response\":\r\n        {\r\n          \"Code\": \"0\",\r\n          \"Description\": \"Parent policy not found\"\r\n        }\r\n}";
                    }
                }

                // Closes the incoming-request row with the reply text, whichever branch produced
                // it.
                htParams.Clear();
                htParams.Add("@Id", iLogId);
                htParams.Add("@ResMessage", responseResult);
                objDAL.execute_sprc("SP_UpdateLogs", htParams);


                return responseResult;

            }
            catch (Exception ex)
            {
                // Logging failures are swallowed here so the method still returns a string.
                try
                {
                    htParams.Clear();
                    htParams.Add("@RequestUri", url);
                    htParams.Add("@ErrorMessage", ex.Message);
                    htParams.Add("@StackTrace", ex.StackTrace);
                    objDAL.execute_sprc("SP_TPA_InsertErrorLog", htParams);
                }
                catch (Exception)
                {
                }
                // Holds the last value assigned, or "Default response" if the failure came before
                // any reply was set.
                return responseResult;
            }


            #endregion

        }



        /// <summary>
        /// A null date gives today's local date. A value that parses exactly as yyyy-MM-dd with the
        /// invariant culture is reformatted as dd/MM/yyyy, keeping the same day, month and year.
        /// Any other text comes back unchanged.
        /// </summary>
        public string ReturnDate(string date)
        {
            if (date == null)
            {
                return DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else
            {
                DateTime dy;
                // Exact match only: a month or day written without zero padding does not parse and
                // is passed through as is.
                bool parsable = DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dy);
                if (!parsable)
                {
                    //Not Date format yyyy-MM-dd
                    return date;
                }
                return DateTime.Parse(date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
        }
    }
}
