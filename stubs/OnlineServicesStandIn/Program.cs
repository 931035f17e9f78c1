// Stand-in for the maker's online and server sign-in services: a plain local SOAP endpoint that
// answers the reachability check and refuses every sign-in; any other call is a SOAP fault.
// Point the program at it with the online service address option (for example
// http://localhost:8088/) or a server data source using that address.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace OnlineServicesStandIn
{
    public static class Program
    {
        private const string Envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>{0}</soap:Body></soap:Envelope>";

        public static int Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://localhost:8088/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Console.WriteLine("Sign-in stand-in listening on " + prefix);
                while (true)
                {
                    var context = listener.GetContext();
                    try
                    {
                        Answer(context);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.Message);
                    }
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var soapAction = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            int slash = soapAction.LastIndexOf('/');
            var ns = slash < 0 ? string.Empty : soapAction.Substring(0, slash + 1);
            var method = slash < 0 ? soapAction : soapAction.Substring(slash + 1);
            Console.WriteLine(method);

            string body;
            int status = 200;
            switch (method)
            {
                case "NoSessionNoAuth":
                    body = Result(ns, method, "true");
                    break;
                case "Login":
                case "Login2":
                    body = Result(ns, method, "<Result>UserNotFound</Result>");
                    break;
                default:
                    status = 500;
                    body = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape("Not signed in: " + method) + "</faultstring></soap:Fault>";
                    break;
            }

            var data = Encoding.UTF8.GetBytes(string.Format(Envelope, body));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            using (var output = context.Response.OutputStream)
            {
                output.Write(data, 0, data.Length);
            }
        }

        private static string Result(string ns, string method, string content)
        {
            return string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", method, SecurityElement.Escape(ns), content);
        }
    }
}
