/*
 * Sends a text message as push notifications. SendPushNotificationsToDevices sorts Position_Ex
 * entries by device OS name into Android, Windows Phone and Windows RT ids. Android ids go to the
 * GCM endpoint, either as one form post for a single id or as JSON batches of up to 999. Windows
 * Phone ids are posted to directly as channel URIs, and each Windows RT send first obtains an
 * OAuth token from login.live.com, using credentials chosen by the environment name.
 * SendPushNotificationsToButlers sends every id through GCM without looking at the OS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Web;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;  

namespace BririLor
{
    public class Gcm
    {
       

        public void SendPushNotificationsToDevices(List<Position_Ex> positions, string message, string Environment)
        {

            List<string> comIDsAndroid = new List<string>();
            List<string> comIDsWP = new List<string>();
            List<string> comIDsWRT = new List<string>();
            foreach (Position_Ex item in positions)
            {
                // Entries without a ComID, device or OS are skipped. OS names that match no case,
                // and iOS, collect nothing.
                if (item._ComID != null)
                {
                    if (item._MyDevice != null && item._MyDevice._MyOS != null)
                    {
                        switch (item._MyDevice._MyOS._Name)
                        {
                            case ("Android"):

                                comIDsAndroid.Add(item._ComID);
                                break;

                            case ("iOS"):

                                break;

                            case ("Windows Phone"):
                                comIDsWP.Add(item._ComID);
                                break;
                            case ("Windows RT"):
                                comIDsWRT.Add(item._ComID);
                                break;

                        }
                    }
                }
            }
            // Android sends run first and are not wrapped in a try, so a failing GCM request
            // throws out of this method before any Windows send. Windows Phone sends catch their
            // own errors, and the Windows RT result strings are discarded here.
            if (comIDsAndroid.Count > 1)
            {
               
                SendMeessages(message, comIDsAndroid);
            }
            else if (comIDsAndroid.Count == 1)
            {
                SendMeessage(message, comIDsAndroid.First());
            }
            foreach (string item in comIDsWP)
            {
                SendMessageWindowsPhone(message, item);
 
            }
            foreach (string item in comIDsWRT)
            {
                SendMessageWindowsRT(message, item, Environment);

            }




        }

        /// <summary>
        /// Takes every user with a non-null ComID, with no OS check, and uses the same
        /// single-versus-batch split as the Android devices.
        /// </summary>
        public void SendPushNotificationsToButlers(List<ButlerUser_Ex> users, string message)
        {

            List<string> comIDs = new List<string>();
            foreach (ButlerUser_Ex item in users)
            {
                if (item._ComID != null)
                {
                    comIDs.Add(item._ComID);
                }
            }
            if (comIDs.Count > 1)
            {
              
                SendMeessages(message, comIDs);
            }
            else if (comIDs.Count == 1)
            {
                SendMeessage(message, comIDs.First());
            }
        }

        /// <summary>
        /// Sends one registration id as a form-encoded GCM post. collapse_key is a new GUID on each
        /// call, time_to_live is 1800 seconds, and data.time is the server's local time in the
        /// current culture's format.
        /// </summary>
        public void SendMeessage(string message, string comID)
        {
            string registrationId = comID;
            string SENDER_ID = "YOUR_GCM_API_KEY";
            string Sender_Id = "YOUR_GCM_SENDER_ID";
            string messageText = message;

            WebRequest request = WebRequest.Create("https://android.googleapis.com/gcm/send");
            request.Method = "post";
            request.ContentType = " application/x-www-form-urlencoded;charset=UTF-8";
            request.Headers.Add(string.Format("Authorization: key={0}", SENDER_ID));
            request.Headers.Add(string.Format("Sender: id={0}", Sender_Id));

            string postData = "collapse_key=" + Guid.NewGuid().ToString() + "&time_to_live=1800&delay_while_idle=false"
                            + "&data.message=" + messageText
                             + "&data.time=" + System.DateTime.Now.ToString() + "&registration_id=" + registrationId + "";

            // Writes the whole body, including the registration id, to the console.
            Console.WriteLine(postData);
            Byte[] byteArray = Encoding.UTF8.GetBytes(postData);
            request.ContentLength = byteArray.Length;
            Stream dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();
            // GetResponse throws WebException on an error status, and nothing in this method
            // catches it.
            WebResponse response = request.GetResponse();
            dataStream = response.GetResponseStream();
            StreamReader tReader = new StreamReader(dataStream);
            String sResponseFromServer = tReader.ReadToEnd();
            tReader.Close();
            dataStream.Close();
            response.Close();
        }
        /// <summary>
        /// Splits the ids into groups of 999 and posts one JSON request per group, so 2500 ids make
        /// three requests of 999, 999 and 502. A failing request stops the groups after it.
        /// </summary>
        public void SendMeessages(string message, List<string> comIDs)
        {

            List<List<string>> idGroups = Extensions.ChunkList(comIDs, 999);
            foreach (List<string> item in idGroups)
            {
                // Joining with "\",\"" and wrapping in [" and "] below yields a JSON array such as
                // ["a","b"].
                string registrationIds = string.Join("\",\"", item);
                string SENDER_ID = "YOUR_GCM_API_KEY";
                string Sender_Id = "YOUR_GCM_SENDER_ID";
                string messageText = message;

                WebRequest request = WebRequest.Create("https://android.googleapis.com/gcm/send");
                request.Method = "post";
                request.ContentType = " application/json";
                request.Headers.Add(string.Format("Authorization: key={0}", SENDER_ID));
                request.Headers.Add(string.Format("Sender: id={0}", Sender_Id));

                // message is inserted without escaping, so it must already be valid text inside a
                // JSON string.
                string postData = "{\"collapse_key\":\"" + Guid.NewGuid().ToString() + "\",\"time_to_live\":1800,\"delay_while_idle\":false," + "\"data\": { \"message\" : \"" + messageText + "\",\"time\": \"" + System.DateTime.Now.ToString() + "\"},\"registration_ids\":[\"" + registrationIds + "\"]}";

                Byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
                WebResponse response = request.GetResponse();
                dataStream = response.GetResponseStream();
                StreamReader tReader = new StreamReader(dataStream);
                String sResponseFromServer = tReader.ReadToEnd();
                System.Net.HttpWebResponse castedHttpResponse = (System.Net.HttpWebResponse)response; 
                String statusCode = castedHttpResponse.StatusCode.ToString();
                tReader.Close();
                dataStream.Close();
                response.Close();
            }


        }

        /// <summary>
        /// comID is the device's channel URI, and the message is posted as text/xml in the system
        /// default encoding. Any exception is caught here, so one failing device does not stop the
        /// loop over the others.
        /// </summary>
        public void SendMessageWindowsPhone(string message, string comID)
        {

            try
            {
                string uri = comID;

              HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                
                
                    request.Method = "POST";

                    // Set up a notification message the type of payload it contains, and the length of the payload.
                    string payload = message;
                    byte[] payloadBody = Encoding.Default.GetBytes(payload);

                    request.ContentLength = payloadBody.Length;
                    request.ContentType = "text/xml";
                    request.Headers.Add("X-NotificationClass", "3");
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(payloadBody, 0, payloadBody.Length);
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    string notificationStatus = response.Headers["X-NotificationStatus"];
                    string subscriptionStatus = response.Headers["X-SubscriptionStatus"];
                    string deviceStatus = response.Headers["X-DeviceConnectionStatus"];

                    string results = notificationStatus + " | " + deviceStatus + " | " + subscriptionStatus; 
              
            }
            catch (Exception exc)
            {
               string Error = "Exception caught sending update: " + exc.ToString();
             
            }


        }

        /// <summary>
        /// Development, Test and Production each pick their WNS credentials, and any other name
        /// leaves secret and sid empty. A raw notification is posted as octet-stream bytes with a
        /// bearer token fetched on every call, and on success the status name, such as OK, is
        /// returned.
        /// </summary>
        public string SendMessageWindowsRT(string message, string comID, string Environment)
        {
            string secret = "";
            string sid = "";
            if (Environment == "Development")
            {
                secret = "YOUR_WNS_DEVELOPMENT_SECRET";
                sid = "ms-app://YOUR_WNS_DEVELOPMENT_SID";
            }
            else if (Environment == "Test")
            {
                secret = "YOUR_WNS_TEST_SECRET";
                sid = "ms-app://YOUR_WNS_TEST_SID";

            } 
            else if (Environment == "Production"){
                secret = "YOUR_WNS_PRODUCTION_SECRET";
                sid = "ms-app://YOUR_WNS_PRODUCTION_SID";
            }
           
            String notificationType = "wns/raw";
            String contentType = "application/octet-stream";
          

            try
            {
                // The token request sits inside the try, so its failures reach the same catch
                // blocks as the send itself.
                OAuthToken accessToken = GetAccessToken(secret, sid);

                
                byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(message);
                HttpWebRequest request = WebRequest.Create(comID) as HttpWebRequest;
                request.Method = "POST";
                request.Headers.Add("X-WNS-Type", notificationType);
                request.ContentType = contentType;
                request.Headers.Add("Authorization", String.Format("Bearer {0}", accessToken.AccessToken));
                using (var requestStream = request.GetRequestStream())
                    requestStream.Write(messageBytes, 0, messageBytes.Length);
                // HttpWebRequest throws WebException for error statuses, so only success codes
                // reach this return.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return  response.StatusCode.ToString();
                } 
               

            }
            catch (WebException webEx)
            {
                // When there is no HTTP response at all, as with a timeout or a failed name
                // lookup, only the exception message is returned.
                HttpWebResponse webResponse = webEx.Response as HttpWebResponse;
                if (webResponse == null)
                {
                    return "EXCEPTION: " + webEx.Message;
                }
                HttpStatusCode status = webResponse.StatusCode;

                // On 401 the method calls itself again, and that call requests a fresh token at
                // its start.
                if (status == HttpStatusCode.Unauthorized)
                {
                    OAuthToken accessToken = GetAccessToken(secret, sid);

                    return SendMessageWindowsRT(comID, message, Environment);
                }
                else if (status == HttpStatusCode.Gone || status == HttpStatusCode.NotFound)
                {
                    // 404 and 410 return an empty string, as does 406 below.
                    return "";
                }
                else if (status == HttpStatusCode.NotAcceptable)
                {
                    return "";
                }
                else
                {
                    // Any other status returns its name followed by the four WNS diagnostic
                    // headers, all joined by " | ".
                    return status.ToString() + " | "  + webEx.Response.Headers["X-WNS-Debug-Trace"] + " | " + webEx.Response.Headers["X-WNS-Error-Description"]
                            + " | " + webEx.Response.Headers["X-WNS-Msg-ID"] + " | " + webEx.Response.Headers["X-WNS-Status"];
                }

            }
            catch (Exception ex)
            {
                // Other failures, such as token JSON that cannot be read, come back as "EXCEPTION:
                // " plus the message.
                return "EXCEPTION: " + ex.Message;
            }
        }

        /// <summary>
        /// Only access_token and token_type are mapped onto OAuthToken, and other JSON members are
        /// ignored.
        /// </summary>
        private OAuthToken GetOAuthTokenFromJson(string jsonString)
        {
            // The string becomes UTF-16 bytes, an encoding DataContractJsonSerializer detects when
            // reading.
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(jsonString)))
            {
                var ser = new DataContractJsonSerializer(typeof(OAuthToken));
                var oAuthToken = (OAuthToken)ser.ReadObject(ms);
                return oAuthToken;
            }
        }

        // Retrieves an OAuth 2.0 access token based on the supplied client ID and client secret 
        protected OAuthToken GetAccessToken(string secret, string sid)
        {
            // Both values are URL-encoded because they go into a form body, where characters such
            // as & or + would otherwise split or alter fields.
            var urlEncodedSecret = HttpUtility.UrlEncode(secret);
            var urlEncodedSid = HttpUtility.UrlEncode(sid);

            var body = String.Format("grant_type=client_credentials&client_id={0}&client_secret={1}&scope=notify.windows.com",
                urlEncodedSid, urlEncodedSecret);

            string response;
            using (var client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // UploadString posts the form and throws WebException on an error status, which
                // the caller's try handles.
                response = client.UploadString("https://login.live.com/accesstoken.srf", body);
            }
            return GetOAuthTokenFromJson(response);
        }

      

        /// <summary>
        /// Maps the token endpoint's JSON names onto properties, and AccessToken becomes the Bearer
        /// value of each WNS request.
        /// </summary>
        [DataContract]
        public class OAuthToken
        {
            [DataMember(Name = "access_token")]
            public string AccessToken { get; set; }
            [DataMember(Name = "token_type")]
            public string TokenType { get; set; }
        }
    }
}
