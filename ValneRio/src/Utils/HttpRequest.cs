/*
 * Small blocking HTTP client over HttpWebRequest, with Task wrappers that run each call via
 * Task.Factory.StartNew. Failures do not surface as exceptions: each call returns a ResponseInfo
 * holding the status code and the parsed JSON body, or an error message. POST bodies can be
 * wrapped as Base64 data plus a SHA-256 signature built from a shared sign string, and VerifySign
 * checks such a signature.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace ValneRio.Utils
{

    public class ResponseInfo
    {
        public bool Success
        {
            get
            {
                // Only exactly 200 counts. status_code stays 0 when the request threw, and
                // HttpWebRequest throws on error statuses, so those show up in error instead.
                return status_code == 200;
            }
        }

        public Int32 status_code;
        public string error = "";
        public object result;
    }

    public class HttpRequest
    {

        private static string _sign = "YOUR_SIGN_KEY";

        public static string SoftSign
        {
            get
            {
                return _sign;
            }
        }

        /// <summary>
        /// In milliseconds, so each request may block for up to ten seconds.
        /// </summary>
        private static int _timeout = 10000;

        public static Task<ResponseInfo> GetAsync(string url, Dictionary<string, string> requestParams)
        {
            return Task.Factory.StartNew(() => { return Get(url, requestParams); });
        }

        public static Task<ResponseInfo> PostAsync(string url, Dictionary<string, string> requestParams, object requestBody, bool encrypt)
        {
            return Task.Factory.StartNew(() => { return Post(url, requestParams, requestBody, encrypt); });
        }

        private static string GetRequestParams(Dictionary<string, string> requestParams)
        {
            string url_get = "";
            // Null or empty parameters add nothing. Two pairs give ?a=1&b=2, with keys and values
            // URL-encoded.
            if (requestParams != null && requestParams.Count > 0)
            {
                url_get += "?";
                int i = 0;
                foreach (KeyValuePair<string, string> item in requestParams)
                {
                    url_get += i > 0 ? "&" : "";
                    url_get += string.Format("{0}={1}", WebUtility.UrlEncode(item.Key), WebUtility.UrlEncode(item.Value));
                    i++;
                }
            }
            return url_get;
        }

        public static ResponseInfo Get(string url, Dictionary<string, string> requestParams)
        {
            url += GetRequestParams(requestParams);
            ResponseInfo rsp = new ResponseInfo();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = _timeout;

                HttpWebResponse rep = (HttpWebResponse)request.GetResponse();

                string json = new StreamReader(rep.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                rep.Close();
                rsp.status_code = (Int32)rep.StatusCode;
                // Untyped parse, so result holds whatever JSON value the body contains.
                rsp.result = JsonConvert.DeserializeObject(json);
            }
            catch (Exception ex)
            {
                rsp.error = ex.Message;
            }
            return rsp;
        }

        public static ResponseInfo Post(string url, Dictionary<string, string> requestParams, object requestBody, bool encrypt)
        {
            url += GetRequestParams(requestParams);

            string body_json = "";
            string contentType = "";

            if (encrypt)
            {
                // The body is serialized to JSON, and the JSON's UTF-8 bytes are Base64-encoded.
                // The signature covers that Base64 text, not the raw JSON.
                string data = EncryptHelper.Base64Encode(JsonConvert.SerializeObject(requestBody));
                // The original object is replaced, so the server receives only the sign and data
                // fields.
                requestBody = new Dictionary<string, string>()
                {
                    { "sign", GetBodySign(data) },
                    { "data", data },
                };
            }

            body_json = JsonConvert.SerializeObject(requestBody);
            contentType = "application/json; charset=utf-8";

            ResponseInfo rsp = new ResponseInfo();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = contentType;
                request.Method = "POST";
                request.Timeout = _timeout;

                byte[] payload = System.Text.UTF8Encoding.UTF8.GetBytes(body_json);
                // The length is set before the stream is opened so the body is sent with a fixed
                // Content-Length.
                request.ContentLength = payload.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(payload, 0, payload.Length);
                writer.Close();

                HttpWebResponse rep = (HttpWebResponse)request.GetResponse();

                string json = new StreamReader(rep.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                rep.Close();
                rsp.status_code = (Int32)rep.StatusCode;
                rsp.result = JsonConvert.DeserializeObject(json);
            }
            catch (Exception ex)
            {
                rsp.error = ex.Message;
            }
            return rsp;
        }

        private static string GetBodySign(string requestBody)
        {
            // The sign string is placed on both sides of the data before hashing, giving 64
            // upper-case hex characters.
            return EncryptHelper.SHA256Hash(_sign + requestBody + _sign);
        }

        public static bool VerifySign(string data, string sign)
        {
            // Lower-cases the computed hash and compares it exactly, so the sign given must be
            // lower-case hex.
            return EncryptHelper.SHA256Hash(_sign + data + _sign).ToLower() == sign;
        }

    }
}
