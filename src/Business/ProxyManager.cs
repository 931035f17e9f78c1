/*
 * Sets the web proxy and credentials on outgoing requests and web service clients from the user's
 * DefaultProxy options. Both ApplyProxy overloads read ProxySettingType and pick either the system
 * proxy or a proxy built from the configured address, port and bypass list. Both kinds of proxy
 * get their credentials from the same helper. Errors while applying are logged and swallowed, so
 * the request goes out with whatever settings were applied before the failure.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class ProxyManager
    {
        /// <summary>
        /// With NoProxy only UseDefaultCredentials is set, and request.Proxy is left as it was.
        /// With Custom the credentials go on the proxy object, and UseDefaultCredentials is not
        /// touched.
        /// </summary>
        public static void ApplyProxy(WebRequest request)
        {
            if(request == null)
                return;

            try
            {
                switch (OptionManager.Options.DefaultProxy.ProxySettingType)
                {
                    case ProxySettingType.Default:
                        request.Proxy = GetDefaultWebProxy();
                        request.UseDefaultCredentials = true;
                        break;
                    case ProxySettingType.NoProxy:
                        request.UseDefaultCredentials = true;
                        break;
                    case ProxySettingType.Custom:
                        request.Proxy = GetCustomWebProxy();
                        break;
                }
            }
            catch(Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }
        /// <summary>
        /// Unlike the WebRequest overload, this one has no NoProxy case, so the client's Proxy
        /// stays unchanged for that setting.
        /// </summary>
        public static void ApplyProxy(HttpWebClientProtocol webServices)
        {
            if(webServices == null)
                return;

            try
            {
                switch (OptionManager.Options.DefaultProxy.ProxySettingType)
                {
                    case ProxySettingType.Default:
                        webServices.Proxy = GetDefaultWebProxy();
                        break;
                    case ProxySettingType.Custom:
                        webServices.Proxy = GetCustomWebProxy();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        public static IWebProxy GetCustomWebProxy()
        {            
            // AddPortToHost combines the configured host and port into the proxy address string.
            string address = BusinessHelper.AddPortToHost(OptionManager.Options.DefaultProxy.Address, OptionManager.Options.DefaultProxy.Port);
            IWebProxy proxy;

            if (!string.IsNullOrEmpty(OptionManager.Options.DefaultProxy.BypassList))
            {
                // The list is split on ";" with StringSplitOptions.None, so "a;;b" gives an empty
                // entry between a and b.
                var splits = OptionManager.Options.DefaultProxy.BypassList.Split(new string[] { ";" }, StringSplitOptions.None);
                proxy = new WebProxy(address, OptionManager.Options.DefaultProxy.BypassOnLocal, splits);
            }
            else
            {
                proxy = new WebProxy(address, OptionManager.Options.DefaultProxy.BypassOnLocal);
            }

            proxy.Credentials = GetProxyNetworkCredential();
            return proxy;
        }
        public static IWebProxy GetDefaultWebProxy()
        {
            // The system proxy comes from the operating system settings, and only its Credentials
            // are replaced here.
            var defaultProxy = WebRequest.GetSystemWebProxy();
            defaultProxy.Credentials = GetProxyNetworkCredential();            
            return defaultProxy;
        }
        private static NetworkCredential GetProxyNetworkCredential()
        {
            NetworkCredential credential;
            // With UseSpecificCredential the stored domain, user name and password are used.
            // Otherwise the logged-on user's default network credentials are used.
            if (OptionManager.Options.DefaultProxy.UseSpecificCredential)
            {
                credential = new NetworkCredential();
                credential.Domain = OptionManager.Options.DefaultProxy.Domain;
                credential.UserName = OptionManager.Options.DefaultProxy.UserName;
                credential.Password = OptionManager.Options.DefaultProxy.Password;
            }
            else
            {
                credential = CredentialCache.DefaultNetworkCredentials;
            }
            return credential;
        }

      
    }
}
