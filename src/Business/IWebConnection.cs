/*
 * Exposes the settings a web connection supplies: URL and credentials, basic authentication
 * options, control ids for filling a login form, browser behaviour flags, tab page mode, and proxy
 * address and port. IgnoreCertificateErrors is the only member with a setter, so it is the one
 * value callers can change through this interface.
 */
namespace Daldevel.RemoteDesktopManager.Business {
    public interface IWebConnection 
    {
        bool ShowFavicon { get;}
	
        int ResubmitTimeout { get; }

        bool UseBasicAuthentication { get; }
        bool UrlEncodeBasicAuthentication { get; }

        string WebBrowserUrl { get; }
        string WebBrowserDomain { get; }
        string WebBrowserUserName { get; }
        string WebBrowserPassword { get; }

        bool AutoFillLogin { get; }
        bool CanAutoFill { get; }

        // Specific control id
        bool SubmitWithoutUserName { get; }
        string FormId { get; }
        string UserNameControlId { get; }
        string PasswordControlId { get; }
        string DomainControlId { get; }
        string SubmitControlId { get; }

        bool ScriptErrorsSuppressed { get; }

        WebTabPageMode TabPageMode { get; }

        // Proxy
        string ProxyUrl { get; }
        int ProxyPort { get; }

        MozillaNetworkProxyType MozillaProxyType { get; }

        bool NoMerge { get; }
        bool EnableWebBrowserExtension { get; }

        bool IgnoreCertificateErrors { get; set; }
	
    }
}
