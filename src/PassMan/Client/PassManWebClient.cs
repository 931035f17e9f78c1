/*
 * Extends WebClient to read and send UTF-8 text and to turn HTTP failures into WebException
 * messages taken from the server's reply. Both string methods catch a WebException and try to read
 * the response body as a JSON object, taking its error_description. Failing that, they fall back
 * to the HTTP status description, or to the original message when there was no response. The
 * original exception is kept as InnerException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace PassMan.Client
{
    public class PassManWebClient : WebClient
    {
        public PassManWebClient()
        {
            Encoding = System.Text.Encoding.UTF8;
        }

        /// <summary>
        /// Declared with new rather than override, so the error handling applies only through a
        /// PassManWebClient reference. A call through a WebClient-typed variable reaches the base
        /// method directly.
        /// </summary>
        public new string DownloadString(string address)
        {
            try
            {
                return base.DownloadString(address);
            }
            catch (WebException e)
            {
                HttpWebResponse response = (HttpWebResponse)e.Response;

                string errorDescription = null;
                // A missing response, a non-JSON body, or a body without error_description all
                // land in the catch and leave errorDescription null.
                try
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            string body = reader.ReadToEnd();
                            Dictionary<string, string> json = JsonConvert.DeserializeObject<Dictionary<string, string>>(body);
                            errorDescription = json["error_description"];
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore any exceptions
                }

                // For example, a 400 reply whose body is {"error_description":"invalid_grant"}
                // gives "invalid_grant", while a 400 reply with an empty body gives the status
                // description.
                string excText = response != null ? errorDescription ?? response.StatusDescription : e.Message;
                throw new WebException(excText, e);
            }
        }

        /// <summary>
        /// Same error handling as DownloadString, used here for POST, PUT and DELETE calls.
        /// </summary>
        public new string UploadString(string address, string method, string data)
        {
            try
            {
                return base.UploadString(address, method, data);
            }
            catch (WebException e)
            {
                HttpWebResponse response = (HttpWebResponse)e.Response;

                string errorDescription = null;
                try
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            string body = reader.ReadToEnd();
                            Dictionary<string, string> json = JsonConvert.DeserializeObject<Dictionary<string, string>>(body);
                            errorDescription = json["error_description"];
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore any exceptions
                }

                string excText = response != null ? errorDescription ?? response.StatusDescription : e.Message;
                throw new WebException(excText, e);
            }
        }
    }
}
