/*
 * Automates web pages and fetches web resources for the rest of the program. One path works on a
 * WinForms HtmlDocument: ClickElement and SetElementValue find a control by a special token, then
 * by id, then by name, and then search child frames; ValidateElement limits each match to a named
 * form. FillAutoLogin chains these steps to fill in the user name, password and domain, and then
 * to click submit. The EO.WebBrowser overload finds the same controls in a parsed copy of the
 * page, then changes the live view through EvalScript. The download helpers use HttpWebRequest,
 * with ProxyManager applied to most requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class WebBrowserManager
    {
        /// <summary>
        /// Both constants go to CoInternetSetFeatureEnabled, so that the sound setting applies to
        /// the whole process rather than to one browser control.
        /// </summary>
        private const int FEATURE_DISABLE_NAVIGATION_SOUNDS = 21;
        private const int SET_FEATURE_ON_PROCESS = 0x00000002;
        /// <summary>
        /// Created once by the static constructor and only read after that. List.IndexOf uses
        /// ordinary string equality, so ".zip" matches but ".ZIP" does not.
        /// </summary>
        private static readonly List<string> forceExternalOpeningFileExtensions;

        /// <summary>
        /// PreserveSig makes the native result come back as an int and not as an exception. The
        /// callers do not read that result; their try/catch only covers failures in loading or
        /// calling the function.
        /// </summary>
        [DllImport("urlmon.dll")]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        private static extern int CoInternetSetFeatureEnabled(int featureEntry,
           [MarshalAs(UnmanagedType.U4)] int flags,
           bool enable);

        static WebBrowserManager()
        {
            forceExternalOpeningFileExtensions = new List<string>();
            forceExternalOpeningFileExtensions.Add(".exe");
            forceExternalOpeningFileExtensions.Add(".doc");
            forceExternalOpeningFileExtensions.Add(".docx");
            forceExternalOpeningFileExtensions.Add(".zip");
            forceExternalOpeningFileExtensions.Add(".xls");
            forceExternalOpeningFileExtensions.Add(".xlsx");
            forceExternalOpeningFileExtensions.Add(".vsd");
            forceExternalOpeningFileExtensions.Add(".rar");
            forceExternalOpeningFileExtensions.Add(".msi");
        }

        /// <summary>
        /// Returns true after the first element it clicks. The search goes in this order: the
        /// "[SUBMIT]" token, then elements whose id matches without regard to case, then elements
        /// whose name matches, and then each child frame in turn. A null document or a thrown
        /// exception gives false.
        /// </summary>
        public static bool ClickElement(HtmlDocument htmlDocument, string controlId, string formId = null)
        {
            if (htmlDocument == null)
            {
                return false;
            }

            try
            {
                // If ProcessSubmit finds no submit control, the token falls through and is
                // searched as a literal id and name. A null controlId throws here, and the outer
                // catch logs it and returns false.
                if (controlId.ToUpper() == "[SUBMIT]" && ProcessSubmit(htmlDocument, formId))
                {
                    return true;
                }

                List<HtmlElement> foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Id, controlId, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        element.InvokeMember("click");
                        return true;
                    }
                }

                foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Name, controlId, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        element.InvokeMember("click");
                        return true;
                    }
                }


                // Frames are searched with a recursive call that has no try of its own. An
                // exception in any frame therefore ends the whole search through the outer catch,
                // while SetElementValue skips a failing frame and goes on.
                if (htmlDocument.Window != null && htmlDocument.Window.Frames != null)
                {
                    foreach (HtmlWindow frame in htmlDocument.Window.Frames)
                    {
                        bool foundInFrame = ClickElement(frame.Document, controlId, formId);
                        if (foundInFrame)
                        {
                            return true;
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
            }

            return false;
        }

        /// <summary>
        /// Sets the process-wide flag that EnableClickSounds clears. Errors are logged silently
        /// rather than thrown to the caller.
        /// </summary>
        public static void DisableClickSounds()
        {
            try
            {
                CoInternetSetFeatureEnabled(FEATURE_DISABLE_NAVIGATION_SOUNDS, SET_FEATURE_ON_PROCESS, true);
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
            }
        }

        public static void EnableClickSounds()
        {
            try
            {
                CoInternetSetFeatureEnabled(FEATURE_DISABLE_NAVIGATION_SOUNDS, SET_FEATURE_ON_PROCESS, false);
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
            }
        }

        public static string ExtarctUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            if (url.StartsWith("+") || url.StartsWith("-"))
            {
                url = url.Substring(1);
            }

            if (!url.Contains(";"))
            {
                return url;
            }

            return url.Split(';').FirstOrDefault();
        }

        public static void FillAutoLogin(WebBrowser webBrowser, IWebConnection connection, bool alreadySubmited, out bool submited)
        {
            // Checked before reading webBrowser.Document, so a closed tab returns with submited
            // set to false.
            if (webBrowser.IsDisposed)
            {
                submited = false;
                return;
            }
            HtmlDocument document = webBrowser.Document;

            IWebConnection conn = connection;
            submited = false;
            if (document == null || conn == null)
            {
                return;
            }

            bool userName = false;
            bool password = false;

            // A user name field is tried first as a type="text" input and then as a type="email"
            // input, because SetElementValue only matches inputs of the type it is given.
            if (!string.IsNullOrEmpty(conn.UserNameControlId))
            {
                userName = SetElementValue(document, conn.UserNameControlId, conn.WebBrowserUserName, conn.FormId, "text");
                if (!userName)
                {
                    userName = SetElementValue(document, conn.UserNameControlId, conn.WebBrowserUserName, conn.FormId, "email");
                }
            }

            if (!string.IsNullOrEmpty(conn.PasswordControlId))
            {
                password = SetElementValue(document, conn.PasswordControlId, conn.WebBrowserPassword, conn.FormId, "password");
            }

            // Whether the domain is filled is not checked when deciding to submit.
            if (!string.IsNullOrEmpty(conn.DomainControlId))
            {
                bool result = SetElementValue(document, conn.DomainControlId, conn.WebBrowserDomain, conn.FormId, "text");
                if (!result)
                {
                    SetElementValue(document, conn.DomainControlId, conn.WebBrowserDomain, conn.FormId, "password");
                }
            }

            // The click needs all of these: a submit control is configured, the user name was
            // filled or SubmitWithoutUserName is set, the password was filled or no password
            // control is configured, and no earlier submit was made. For example, if the user name
            // is filled but the password is empty, SetElementValue returns false, so no click
            // happens.
            if (!string.IsNullOrEmpty(conn.SubmitControlId))
            {
                if (userName || conn.SubmitWithoutUserName)
                {
                    if (password || string.IsNullOrEmpty(conn.PasswordControlId))
                    {
                        if (!alreadySubmited)
                        {
                            // "[ENTER]" returns before any click, and submited stays false.
                            if (conn.SubmitControlId.ToUpper() == "[ENTER]")
                            {
                                return;
                            }

                            submited = ClickElement(document, conn.SubmitControlId, conn.FormId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the WinForms overload, but the page is downloaded again by URL and parsed
        /// in a temporary WebBrowser only to find the controls. The values are then written into
        /// the live page through webView.EvalScript using the element ids. Here submited becomes
        /// true as soon as the click script is sent; the script's outcome is not read.
        /// </summary>
        public static void FillAutoLogin(EO.WebBrowser.WebView webView, EO.WebBrowser.WinForm.WebControl webBrowser, IWebConnection connection, bool alreadySubmited, out bool submited)
        {
            if (webBrowser.IsDisposed)
            {
                submited = false;
                return;
            }

            // This is a second request for webView.Url, so the markup is what the server returns
            // now, not the DOM currently shown. Empty markup stops the method with submited set to
            // false.
            string html = DownloadHtml(webView);

            if (string.IsNullOrEmpty(html))
            {
                submited = false;
                return;
            }

            // Removes every backslash-quote pair before the markup is written into the parsing
            // document.
            html = html.Replace("\\\"", string.Empty);

            WebBrowser tempWebBrowser = new WebBrowser();
            tempWebBrowser.ScriptErrorsSuppressed = true;
            tempWebBrowser.Navigate("about:blank");
            if (tempWebBrowser.Document != null)
            {
                tempWebBrowser.Document.Write(html);
            }
            HtmlDocument document = tempWebBrowser.Document;

            tempWebBrowser.Dispose();

            IWebConnection conn = connection;
            submited = false;
            if (document == null || conn == null)
            {
                return;
            }

            bool userName = false;
            bool password = false;

            if (!string.IsNullOrEmpty(conn.UserNameControlId))
            {
                userName = SetElementValueJavascript(document, conn.UserNameControlId, conn.WebBrowserUserName, conn.FormId, "text", webView);
                if (!userName)
                {
                    userName = SetElementValueJavascript(document, conn.UserNameControlId, conn.WebBrowserUserName, conn.FormId, "email", webView);
                }
            }

            if (!string.IsNullOrEmpty(conn.PasswordControlId))
            {
                password = SetElementValueJavascript(document, conn.PasswordControlId, conn.WebBrowserPassword, conn.FormId, "password", webView);
            }

            if (!string.IsNullOrEmpty(conn.DomainControlId))
            {
                bool result = SetElementValueJavascript(document, conn.DomainControlId, conn.WebBrowserDomain, conn.FormId, "text", webView);
                if (!result)
                {
                    SetElementValueJavascript(document, conn.DomainControlId, conn.WebBrowserDomain, conn.FormId, "password", webView);
                }
            }

            if (!string.IsNullOrEmpty(conn.SubmitControlId))
            {
                if (userName || conn.SubmitWithoutUserName)
                {
                    if (password || string.IsNullOrEmpty(conn.PasswordControlId))
                    {
                        if (!alreadySubmited)
                        {
                            if (conn.SubmitControlId.ToUpper() == "[ENTER]")
                            {
                                return;
                            }

                            // The "[SUBMIT]" token gets no special handling in this overload; the
                            // configured id is passed to getElementById as it is.
                            webView.EvalScript("document.getElementById(\"" + HttpUtility.JavaScriptStringEncode(conn.SubmitControlId) + "\").click();");
                            submited = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Any failure is logged silently and an empty string is returned, and the EO FillAutoLogin
        /// treats that as "nothing to fill".
        /// </summary>
        private static string DownloadHtml(EO.WebBrowser.WebView webView)
        {
            try
            {
                WebClient wc = new WebClient();
                return wc.DownloadString(webView.Url);
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the "InnerText" attribute of the first element whose id matches without regard to
        /// case, or returns null when none matches. There is no try/catch, so a null document
        /// throws to the caller.
        /// </summary>
        public static string GetValueByID(HtmlDocument htmlDocument, string itemID)
        {
            List<HtmlElement> foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Id, itemID, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

            if (foundItems.Count > 0)
            {
                string value = foundItems[0].GetAttribute("InnerText");
                return value;
            }
            return null;
        }

        public static bool IsForceExternalBrowsingFileExtension(string url)
        {
            return (forceExternalOpeningFileExtensions.IndexOf(Path.GetExtension(url)) >= 0);
        }

        /// <summary>
        /// Returns false for a null document or an empty value, so an empty credential is never
        /// written. Variables in the value are expanded first. The "[PASSWORD]" and "[USERNAME]"
        /// tokens go to the positional helpers. Other ids are searched as an input id, then as an
        /// input name, then in child frames.
        /// </summary>
        public static bool SetElementValue(HtmlDocument htmlDocument, string controlId, string value, string formId, string inputType)
        {
            try
            {
                if (htmlDocument == null || string.IsNullOrEmpty(value))
                {
                    return false;
                }
                value = VariableManager.ExpandVariables(value);

                if (controlId.ToUpper() == "[PASSWORD]" && ProcessPassword(htmlDocument, value, formId))
                {
                    return true;
                }

                if (controlId.ToUpper() == "[USERNAME]" && ProcessUserName(htmlDocument, value, formId))
                {
                    return true;
                }

                // An element matches only if it is an input and its type attribute equals
                // inputType, ignoring case. This is why callers retry with another type, such as
                // "text" and then "email".
                List<HtmlElement> foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Id, controlId, StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.TagName, "input", StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.GetAttribute("type"), inputType, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        element.SetAttribute("value", value);
                        // The new rule is added to any existing inline style rather than replacing
                        // it, which marks the filled field with a background color.
                        element.Style = (element.Style ?? string.Empty) + ";" + "background-color:#ADD8E6";
                        return true;
                    }
                }

                foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Name, controlId, StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.TagName, "input", StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.GetAttribute("type"), inputType, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        element.SetAttribute("value", value);
                        element.Style = (element.Style ?? string.Empty) + ";" + "background-color:#ADD8E6";
                        return true;
                    }
                }

                // Each frame has its own empty catch, so a frame whose document cannot be read is
                // skipped and the rest are still tried.
                if (htmlDocument.Window != null && htmlDocument.Window.Frames != null)
                {
                    foreach (HtmlWindow frame in htmlDocument.Window.Frames)
                    {
                        try
                        {
                            if (SetElementValue(frame.Document, controlId, value, formId, inputType))
                            {
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Finds the target in the parsed copy of the page with the same token, id and name rules
        /// as SetElementValue. It then writes the value and the highlight into the live view with
        /// two EvalScript calls that look up the element by its id.
        /// </summary>
        public static bool SetElementValueJavascript(HtmlDocument htmlDocument, string controlId, string value, string formId, string inputType, EO.WebBrowser.WebView webView)
        {
            try
            {
                if (htmlDocument == null || string.IsNullOrEmpty(value))
                {
                    return false;
                }
                value = VariableManager.ExpandVariables(value);

                if (controlId.ToUpper() == "[PASSWORD]" && ProcessPassword(htmlDocument, value, formId))
                {
                    return true;
                }

                if (controlId.ToUpper() == "[USERNAME]" && ProcessUserName(htmlDocument, value, formId))
                {
                    return true;
                }

                List<HtmlElement> foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Id, controlId, StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.TagName, "input", StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.GetAttribute("type"), inputType, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        // JavaScriptStringEncode escapes quotes and backslashes so each string
                        // stays inside its double-quoted literal. For example, a"b becomes a\"b.
                        string jsId = HttpUtility.JavaScriptStringEncode(element.Id);
                        string jsvalue = "document.getElementById(\"" + jsId + "\").value = \"" + HttpUtility.JavaScriptStringEncode(value) + "\"";
                        // "+=" adds the color to the current background value rather than
                        // replacing it.
                        string jsstyle = "document.getElementById(\"" + jsId + "\").style.background += \"#ADD8E6\"";
                        webView.EvalScript(jsvalue);
                        webView.EvalScript(jsstyle);
                        return true;
                    }
                }

                foundItems = htmlDocument.All.Cast<HtmlElement>().Where(i => string.Compare(i.Name, controlId, StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.TagName, "input", StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(i.GetAttribute("type"), inputType, StringComparison.InvariantCultureIgnoreCase) == 0).ToList();

                foreach (var element in foundItems)
                {
                    if (ValidateElement(element, formId))
                    {
                        string jsId = HttpUtility.JavaScriptStringEncode(element.Id);
                        string jsvalue = "document.getElementById(\"" + jsId + "\").value = \"" + HttpUtility.JavaScriptStringEncode(value) + "\"";
                        string jsstyle = "document.getElementById(\"" + jsId + "\").style.background += \"#ADD8E6\"";
                        webView.EvalScript(jsvalue);
                        webView.EvalScript(jsstyle);
                        return true;
                    }
                }

                if (htmlDocument.Window != null && htmlDocument.Window.Frames != null)
                {
                    foreach (HtmlWindow frame in htmlDocument.Window.Frames)
                    {
                        try
                        {
                            if (SetElementValue(frame.Document, controlId, value, formId, inputType))
                            {
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                LogManager.LogDebugError(exception);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Fills the first input whose type attribute is exactly "password" and that passes
        /// ValidateElement, then gives it focus.
        /// </summary>
        private static bool ProcessPassword(HtmlDocument htmlDocument, string value, string formId)
        {
            HtmlElementCollection col = htmlDocument.GetElementsByTagName("input");

            foreach (HtmlElement element in col)
            {
                // A plain == comparison, so the type must match with the same case, unlike the
                // case-insensitive checks in SetElementValue.
                if (element.GetAttribute("type") == "password" && ValidateElement(element, formId))
                {
                    element.SetAttribute("value", value);
                    element.Focus();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Input elements with type "submit" are tried before button elements with type "submit".
        /// The first one found in the form is clicked.
        /// </summary>
        private static bool ProcessSubmit(HtmlDocument htmlDocument, string formId)
        {
            HtmlElementCollection col = htmlDocument.GetElementsByTagName("input");

            foreach (HtmlElement element in col)
            {
                if (element.GetAttribute("type") == "submit" && ValidateElement(element, formId))
                {
                    element.InvokeMember("click");
                    return true;
                }
            }

            col = htmlDocument.GetElementsByTagName("button");

            foreach (HtmlElement element in col)
            {
                if (element.GetAttribute("type") == "submit" && ValidateElement(element, formId))
                {
                    element.InvokeMember("click");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the first password input that passes ValidateElement and fills the input just
        /// before it in document order. For example, with inputs [search, user, pass], i=2 matches
        /// and col[1] is filled. The loop starts at 1 because a password at index 0 has no earlier
        /// input. The earlier input's type and form are not checked.
        /// </summary>
        private static bool ProcessUserName(HtmlDocument htmlDocument, string value, string formId)
        {
            HtmlElementCollection col = htmlDocument.GetElementsByTagName("input");

            for (int i = 1; i < col.Count; i++)
            {
                HtmlElement element = col[i];

                if (element.GetAttribute("type") == "password" && ValidateElement(element, formId))
                {
                    var index = i-1;
                    col[index].SetAttribute("value", value);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty formId accepts any element, hidden ones included. Otherwise hidden inputs are
        /// rejected, and the element and its ancestors are checked until one is a form tag whose id
        /// or name equals formId, ignoring case. For example, an input inside form name="login"
        /// passes for formId "LOGIN".
        /// </summary>
        private static bool ValidateElement(HtmlElement element, string formId)
        {
            if (string.IsNullOrEmpty(formId))
            {
                return true;
            }

            if (element != null && string.Compare(element.TagName, "input", StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare(element.GetAttribute("type"), "hidden", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return false;
            }

            while (element != null)
            {
                if (string.Compare(element.Id, formId, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(element.Name, formId, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    if (string.Compare(element.TagName, "form", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
                // Walking up through Parent reaches null after the root, which ends the loop with
                // false.
                element = element.Parent;
            }

            return false;
        }

        /// <summary>
        /// There are three kinds of result: 0 for an empty URL or a missing or unparsable
        /// Content-Length (a value too big for int also gives 0), the header value on success, and
        /// -1 for any exception. A HEAD request fetches only the headers.
        /// </summary>
        public static int GetWebFileSize(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return 0;
            }

            try
            {
                WebRequest request = WebRequest.Create(url);
                ProxyManager.ApplyProxy(request);
                request.Method = "HEAD";
                using (WebResponse response = request.GetResponse())
                {
                    int contentLength;
                    return int.TryParse(response.Headers.Get("Content-Length"), out contentLength) ? contentLength : 0;
                }
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                return -1;
            }
        }

        /// <summary>
        /// Returns null for an empty URL and when IsResourceModified reports 304, 403 or 404; other
        /// failures propagate. lastmodifiedUtc is updated to the response's LastModified only when
        /// a body is returned, so the next call sends that date as If-Modified-Since.
        /// </summary>
        public static byte[] ReadBytesFromWebIfModifiedSince(string url, ref DateTime lastmodifiedUtc)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // A using block over a null reference is allowed in C#; disposal is simply skipped, so
            // the null check inside is enough.
            using (var response = IsResourceModified(url, lastmodifiedUtc))
            {
                if (response == null)
                {
                    return null;
                }
                using (Stream stream = response.GetResponseStream())
                {
                    lastmodifiedUtc = response.LastModified;
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        StreamUtils.Copy(stream, memStream);
                        return memStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole response body as a string with StreamReader's default encoding handling.
        /// There is no catch here: request or network errors, including HTTP error statuses,
        /// propagate to the caller.
        /// </summary>
        public static string ReadFileContentFromWeb(string filenameUrl)
        {
            if (string.IsNullOrEmpty(filenameUrl))
            {
                return null;
            }

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(filenameUrl));
            // Turning off keep-alive stops the connection from being kept open for reuse after
            // this single read.
            httpWebRequest.KeepAlive = false;
            ProxyManager.ApplyProxy(httpWebRequest);
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            string content = streamReader.ReadToEnd();
                            return content;
                        }
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// Copies the body into a new MemoryStream because the response and its stream are disposed
        /// when the using blocks end. Position is reset to 0 so the caller reads from the start,
        /// and the caller owns the returned stream.
        /// </summary>
        public static Stream ReadFileStreamFromWeb(string filenameUrl)
        {
            if (string.IsNullOrEmpty(filenameUrl))
            {
                return null;
            }

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(filenameUrl));
            httpWebRequest.KeepAlive = false;
            ProxyManager.ApplyProxy(httpWebRequest);
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    if (stream != null)
                    {
                        MemoryStream memoryStream = new MemoryStream();
                        StreamUtils.Copy(stream, memoryStream);
                        memoryStream.Position = 0;
                        return memoryStream;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the open response, which the caller must dispose, or null for 304 Not Modified,
        /// 403 or 404. An If-Modified-Since header is sent only when dateTime is not
        /// DateTime.MinValue, so MinValue always asks for the full resource.
        /// </summary>
        private static HttpWebResponse IsResourceModified(string url, DateTime dateTime)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                if (dateTime != DateTime.MinValue)
                {
                    httpWebRequest.IfModifiedSince = dateTime;
                }

                ProxyManager.ApplyProxy(httpWebRequest);
                return (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // Only protocol errors carry an HTTP response to inspect. Timeouts, name failures
                // and other statuses are rethrown with "throw;", which keeps the original stack
                // trace.
                if (ex.Status != WebExceptionStatus.ProtocolError)
                {
                    throw;
                }
                HttpWebResponse httpWebResponse = (HttpWebResponse)ex.Response;
                switch (httpWebResponse.StatusCode)
                {
                    case HttpStatusCode.NotModified:
                    case HttpStatusCode.Forbidden:
                    case HttpStatusCode.NotFound:
                        return null;
                    default:
                        throw;
                }
            }
        }

    }
}
