/*
 * Gathers the content packets a company has for one app kind, which is chosen by an integer UI
 * code. TeachMe and PlayMe packets are built from company records read through the given
 * ISqlFactory. The other kinds are fetched by posting a JSON request to a web API whose base
 * address comes from the ApiLink app setting; the reply is then unescaped and deserialized. The
 * request and response classes below define that exchange, and PmAppsUiID holds the codes.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using static BririLor.Campaign_Ex;
using BriveTec.Helpers;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace BririLor
{
    public static class PmAppsHelper
    {

        /// <summary>
        /// Returns a list of packets, an empty list for an unknown uiID, or null when any step
        /// throws. Callers must therefore tell null (failure) apart from empty (nothing found).
        /// </summary>
        public async static Task<List<ContentAppPacket>> getAppPacketsByAppCompany(Guid appID, int uiID, Guid CompanyID, string Environment, ISqlFactory sf)
        {
            try
            {
                List<ContentAppPacket> packets = new List<ContentAppPacket>();

                // The comparison is by value against static fields of PmAppsUiID that are not
                // constants, so assigning one of those fields at run time changes which branch a
                // code selects.
                if (uiID == PmAppsUiID.TeachMe)
                {
                    // FindByCompany returns object. A non-null result of any type other than the
                    // expected list throws on the cast and ends in the catch, which yields null.
                    object tmResponse = TeachMe_Ex.FindByCompany(sf, CompanyID);
                    if (tmResponse != null)
                    {
                        List<TeachMe_Ex> teachme = (List<TeachMe_Ex>)tmResponse;
                        // Each record becomes a packet carrying its name, the caller's appID and
                        // its own ID. Reading _ID.Value throws when the ID is missing, which also
                        // ends in null.
                        foreach (TeachMe_Ex ac in teachme) packets.Add(new ContentAppPacket(ac._Name, appID, ac._ID.Value, null));
                    }
                }
                else if (uiID == PmAppsUiID.PlayMe)
                {
                    object pmResponse = PlayMe_Ex.FindByCompany(sf, CompanyID);
                    if (pmResponse != null)
                    {
                        List<PlayMe_Ex> playme = (List<PlayMe_Ex>)pmResponse;
                        foreach (PlayMe_Ex ac in playme) packets.Add(new ContentAppPacket(ac._Name, appID, ac._ID.Value, null));
                    }
                }
                else if (uiID == PmAppsUiID.HairSalon){
                    // HairSalon has its own endpoint and sends no UiID, so the request's UiID
                    // stays at the int default of 0.
                    string response = await PmAppsHelper.getHairSalonPackets(CompanyID.ToString(), Environment);
                    // The packet list from the reply replaces the empty list created above, so
                    // database-built and API-built packets are never mixed.
                    GetpacketsForContentResponse myResponse = (GetpacketsForContentResponse)JsonHelper.Deserialize(JsonHelper.UnescapeJsonString(response), typeof(GetpacketsForContentResponse));
                    packets = myResponse.Packets;
                }else if (uiID == PmAppsUiID.Menu)
                {
                    // Menu, TvAdvisor, PickUp and Ralleria share one endpoint and differ only by
                    // the UiID sent.
                    string response = await PmAppsHelper.getAppPackets(CompanyID.ToString(), Environment, uiID);
                    GetpacketsForContentResponse myResponse = (GetpacketsForContentResponse)JsonHelper.Deserialize(JsonHelper.UnescapeJsonString(response), typeof(GetpacketsForContentResponse));
                    packets = myResponse.Packets;
                    
                }
                else if (uiID == PmAppsUiID.TvAdvisor)
                {
                    string response = await PmAppsHelper.getAppPackets(CompanyID.ToString(), Environment, uiID);
                    GetpacketsForContentResponse myResponse = (GetpacketsForContentResponse)JsonHelper.Deserialize(JsonHelper.UnescapeJsonString(response), typeof(GetpacketsForContentResponse));
                    packets = myResponse.Packets;
                    
                }
                else if (uiID == PmAppsUiID.PickUp)
                {
                    string response = await PmAppsHelper.getAppPackets(CompanyID.ToString(), Environment, uiID);
                    GetpacketsForContentResponse myResponse = (GetpacketsForContentResponse)JsonHelper.Deserialize(JsonHelper.UnescapeJsonString(response), typeof(GetpacketsForContentResponse));
                    packets = myResponse.Packets;
                    
                }
                else if (uiID == PmAppsUiID.Ralleria)
                {
                    string response = await PmAppsHelper.getAppPackets(CompanyID.ToString(), Environment, uiID);
                    GetpacketsForContentResponse myResponse = (GetpacketsForContentResponse)JsonHelper.Deserialize(JsonHelper.UnescapeJsonString(response), typeof(GetpacketsForContentResponse));
                    packets = myResponse.Packets;
                    
                }

                // For a uiID that matches no code, for example 7, no branch runs and the empty
                // list is returned.
                return packets;
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// Returns the response body as text, or null when the status is not a success code.
        /// Transport errors are thrown to the caller.
        /// </summary>
        private async static Task<string> getAppPackets(string CompanyID, string Environment, int UiID)
        {
            
            GetpacketsForContentRequest request = new GetpacketsForContentRequest();
            request.CompanyID = CompanyID;
            request.Environment = Environment;
            request.UiID = UiID;

            // this makes a new client object to call the api definition
            // and converts the input object to json for input
            var client = new HttpClient();
            // A missing ApiLink setting yields null, and new Uri(null) throws
            // ArgumentNullException. Relative paths resolve against this address, so a base with a
            // path and no trailing slash loses its last segment: for example, host/v1 combined
            // with api/x gives host/api/x.
            client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["ApiLink"]);
            // The default Accept list is cleared first so that JSON is the only media type
            // requested.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            // Here we get the actual function associated with the post url
            //we pass the content object in too in (the input data)
            string result = null;
            var response = await client.PostAsync("api/AppsHelperController/getPacketsForContent", content);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsStringAsync();

            return result;
        }

        /// <summary>
        /// Works like getAppPackets, but targets the hair salon path, which spells
        /// getpacketsForContent with a lowercase p, and sends no UiID.
        /// </summary>
        private async static Task<string> getHairSalonPackets(string CompanyID, string Environment)
        {

            GetpacketsForContentRequest request = new GetpacketsForContentRequest();
            request.CompanyID = CompanyID;
            request.Environment = Environment;
            

            // this makes a new client object to call the api definition
            // and converts the input object to json for input
            var client = new HttpClient();
            client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["ApiLink"]);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            // Here we get the actual function associated with the post url
            //we pass the content object in too in (the input data)
            string result = null;
            var response = await client.PostAsync("api/HairSalonController/getpacketsForContent", content);
            if (response.IsSuccessStatusCode)
                result = await response.Content.ReadAsStringAsync();

            return result;
        }

        /// <summary>
        /// Besides choosing a branch, the Menu, TvAdvisor, PickUp and Ralleria codes are sent to
        /// the API unchanged as UiID, so renumbering them changes what the server receives.
        /// </summary>
        public class PmAppsUiID
        {
            public static int TeachMe = 0;
            public static int PlayMe = 1;
            public static int HairSalon = 2;
            public static int Menu = 3;
            public static int TvAdvisor = 4;
            public static int PickUp = 5;
            public static int Ralleria = 6;

        }
    }


    [System.Runtime.Serialization.DataContract()]
    public class GetpacketsForContentRequest
    {
        [System.Runtime.Serialization.DataMember()]
        public string Environment { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CompanyID { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public int UiID { get; set; }

    }
    [System.Runtime.Serialization.DataContract()]
    public class GetpacketsForContentResponse
    {

        /// <summary>
        /// Starting with an empty list means a response with no Packets field still gives an empty
        /// list instead of null, but only if the deserializer runs this constructor.
        /// </summary>
        public GetpacketsForContentResponse()
        {
            Packets = new List<ContentAppPacket>();
        }

        [System.Runtime.Serialization.DataMember()]
        public List<ContentAppPacket> Packets { get; set; }


    }

    [System.Runtime.Serialization.DataContract()]
    public class DefaultContentTemplateJson
    {
        /// <summary>
        /// Lists template files by name and version. Version is a string, so any ordering of
        /// versions has to be done by whoever reads it.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public List<TemplateFile> Files { get; set; }
    }

    [System.Runtime.Serialization.DataContract()]
    public class TemplateFile
    {
        [System.Runtime.Serialization.DataMember()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Version { get; set; }
    }
}
