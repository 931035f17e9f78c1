/*
 * Web service client that adjusts each outgoing HTTP request. Keep-alive is turned off so that
 * each call uses a fresh connection, and gzip responses are decompressed automatically. XML
 * serializers come from a pregenerated assembly.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
	[XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class RDMOClientServices : RDMServices
    {
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            HttpWebRequest webRequest = (HttpWebRequest)base.GetWebRequest(uri);
            webRequest.KeepAlive = false;
            webRequest.AutomaticDecompression = DecompressionMethods.GZip;

            return webRequest;
        }
    }
}
