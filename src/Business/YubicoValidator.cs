/*
 * Checks a YubiKey one-time password in two steps. Validate first requires the OTP to start with
 * the expected key prefix. It then checks the OTP with the Yubico verification service, or accepts
 * it when AspNetUtils reports no internet connection. ValidateSerial sends a GET with a fixed
 * client id and reads the response lines until it finds the status line.
 */
using System;
using System.IO;
using System.Net;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class YubicoValidator
    {
        private const int AuthorizationId = 1024;
        private const string ServerUrl = "https://api.yubico.com/wsapi/verify?id=";

        public static string ExtractSerial(string yubikey)
        {
            // Removes the last 32 characters, the one-time part of a YubiKey OTP, leaving the
            // key's public prefix: a 44-character OTP gives 12 characters. Input shorter than 32
            // characters throws.
            return yubikey.Substring(0, yubikey.Length - 32);
        }

        public static bool Validate(string keySerial, string otp)
        {
            if (!otp.StartsWith(keySerial)) return false;

            if (!AspNetUtils.IsInternetConnected) return true; //No internet  we return true, it's up to the caller to manage user with no internet connection that have usb key as second authentication
            return ValidateSerial(otp);
        }

        public static bool ValidateSerial(string otp)
        {
            if (string.IsNullOrEmpty(otp))
            {
                return false;
            }

            bool valide = false;

            // The OTP is added to the query string as it is; any network or HTTP failure throws
            // out of this method.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(ServerUrl + AuthorizationId + "&otp=" + otp);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            Stream answerStream = response.GetResponseStream();
            if (answerStream == null)
            {
                return false;
            }

            StreamReader sr = new StreamReader(answerStream);

            // The first line is read here and never checked; the loop reads the next line before
            // testing it.
            String answerLine = sr.ReadLine();

            while (answerLine != null)
            {
                answerLine = sr.ReadLine();

                if (answerLine == null)
                {
                    break;
                }

                // Only the first "status=" line decides the result: a line starting with
                // "status=OK" gives true, any other status gives false, and a response with no
                // status line also gives false.
                if (answerLine.StartsWith("status="))
                {
                    if (!answerLine.StartsWith("status=OK"))
                    {
                        break;
                    }

                    valide = true;
                    break;
                }
            }

            return valide;
        }
    }
}
