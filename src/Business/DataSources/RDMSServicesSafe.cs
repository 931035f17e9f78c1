/*
 * Extends the RDMSServices proxy with retry and cancel flags, a ping that calls NoSessionNoAuth,
 * and per-request HTTP settings.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.RDMSProxy;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class RDMSServicesSafe : RDMSServices
    {
        public RDMSServicesSafe()
        {
            this.RetryCount = 1;
        }

        public int RetryCount { get; set; }

        public bool UserCanceled { get; set; }

        public bool Ping()
        {
            return this.NoSessionNoAuth();
        }

        /// <summary>
        /// Each request closes its connection after the response and decompresses gzip bodies
        /// automatically. The cast assumes the base call returns an HttpWebRequest.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            var w = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            w.KeepAlive = false;
            w.AutomaticDecompression = System.Net.DecompressionMethods.GZip;
            return w;
        }
    }
}
