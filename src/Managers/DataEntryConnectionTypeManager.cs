/*
 * Keeps the process-wide registries of data-entry type descriptors and website login templates,
 * and offers static helpers that build, classify and read data-entry connections. The static
 * constructor fills both lists once, on first use of the class: descriptors in a fixed order, then
 * templates, which are then sorted by name. Later, RegisterAddOn appends more descriptors, and
 * Find, GetEnabledClipboardCustomAction and Descriptors all see them in that order. The host
 * helpers read user name, password and domain from a connection by picking the first non-empty
 * field in a set order. The Touch methods only write audit entries through LogManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All state is held in static lists shared by every caller in the process, so whatever one
    /// caller adds through RegisterAddOn is visible to every later call.
    /// </summary>
    public static class DataEntryConnectionTypeManager
    {
        #region Members
        /// <summary>
        /// Filled by Load with the built-in descriptors and extended by RegisterAddOn. The readonly
        /// keyword fixes only the list reference; the list itself keeps growing. Its order sets
        /// which descriptor Find returns first and the order of clipboard actions.
        /// </summary>
        private static readonly List<DataEntryConnectionTypeDescriptor> descriptors = new List<DataEntryConnectionTypeDescriptor>();
        /// <summary>
        /// Given its list in the static constructor, not by an initializer, so that it exists
        /// before AddTemplates starts appending to it.
        /// </summary>
        private static readonly List<DataEntryTemplate> templates;
        #endregion

        #region Constructors
        /// <summary>
        /// The descriptors field initializer runs before this body, so the list Load writes into
        /// already exists. Templates are built after descriptors, and nothing here depends on that
        /// order.
        /// </summary>
        static DataEntryConnectionTypeManager()
        {
            templates = new List<DataEntryTemplate>();
            // Adds the built-in descriptors before any add-on can be registered, so they always
            // come ahead of add-on descriptors in the list.
            Load();

            // Calls the grouped template methods in a fixed order, but the sort on the next line
            // sets the final order, so the call order does not show to callers.
            AddTemplates();
            templates.Sort((templateA, templateB) => string.CompareOrdinal(templateA.Name, templateB.Name));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns a new array copy on each read, so callers cannot add or remove entries in the
        /// registry; each access allocates again.
        /// </summary>
        public static DataEntryConnectionTypeDescriptor[] Descriptors
        {
            get { return descriptors.ToArray(); }
        }

        /// <summary>
        /// Returns a fresh copy of the sorted template list, so callers can reorder or drop entries
        /// without touching the shared list.
        /// </summary>
        public static DataEntryTemplate[] Templates
        {
            get { return templates.ToArray(); }
        }
        #endregion

        #region Methods

        // Templates
        private static void AddBankingTemplates()
        {
            // Each call passes display name, mapping key, login URL, group, large image, and then
            // the HTML name or id for the user name, password and submit fields. Those three go to
            // the template as given, so null and string.Empty stay distinct values and are not
            // normalized.
            AddTemplate("Bank of America", "BankofAmerica", "https://sitekey.bankofamerica.com/sas/signonScreen.do?state=GA", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.BankofAmericaLarge, "onlineID", null, "TimeOutButton");
            AddTemplate("Barclays Group", "BarclaysGroup", "https://www.barclaycardus.com/app/ccsite/logon/loginUserDyn.jsp", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.BarclaysLarge, "userId", null, string.Empty);
            AddTemplate("Chase", "Chase", "https://www.chase.com/", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.ChaseLarge, "usr_name", "usr_password", string.Empty);
            AddTemplate("CIBC", "CIBC", "https://www.cibconline.cibc.com/olbtxn/authentication/PreSignOn.cibc", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.CIBCLarge, "newCardNumber", "pswPassword", "SignOnSubmit");
            AddTemplate("Citigroup", "Citigroup", "https://online.citibank.com/US/JPS/portal/Index.do", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.CitigroupLarge, "username", "pwd", "find-submit");
            AddTemplate("Goldman Sachs", "GoldmanSachs", "https://login.gs.com/vpn/index.html", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.GoldmanSachsLarge, "login", "passwd1", null);
            AddTemplate("HSBC", "HSBC", "https://www.hsbc.ca/1/2/PIB_HUB_IDV_HIDDEN/PIB_HUBIDVPRECUSTOMERMIGRATION_HIDDEN?__IWLang=en&__IWCountry=US", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.HSBCLarge, null, null, null);
            AddTemplate("Ing", "Ing", "https://secure.ingdirect.ca/InitialINGDirect.html?command=displayLogin&device=web&locale=en_CA", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.INGLarge, "ACN", null, "GoBtn");
            AddTemplate("Metlife", "Metlife", "https://www.metlifebanksecure.com/MetLifeWebClient/login.do", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.MetlifeLarge, null, null, null);
            AddTemplate("Morgan Stanley", "MorganStanley", "https://www.morganstanleyclientserv.com/", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.MorganStanleyLarge, "txtUsername", "txtPassword", "btnLogin");
            AddTemplate("Paypal", "Paypal", "http://www.paypal.com/", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.PaypalLarge, "login_email", "login_password", "submit.x");
            AddTemplate("Royal Bank", "RoyalBank", "https://www1.royalbank.com/cgi-bin/rbaccess/rbunxcgi?F6=1&F7=IB&F21=IB&F22=IB&REQUEST=ClientSignin&LANGUAGE=ENGLISH", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.RoyalBankLarge, "K1", "Q1", string.Empty);
            AddTemplate("TD Bank", "TDBank", "https://easywebcpo.td.com/waw/idp/login.htm?execution=e1s1", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.TDBankLarge, "login:AccessCard", "login:Webpassword", "login:login");
            AddTemplate("Wells Fargo", "WellsFargo", "https://www.wellsfargo.com/", DataEntryTemplateGroup.Banking, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.WellsFargoLarge, "userid", "password", "ratesGo");
        }

        /// <summary>
        /// Registers the Business group templates. Some of them share the same three HTML field ids
        /// with entries in other groups, and nothing requires those ids to be unique across
        /// templates.
        /// </summary>
        private static void AddBusinessTemplates()
        {
            // The URL is stored exactly as written, query string and percent-escapes included. The
            // connection built from the template later takes the first entry of Urls.
            AddTemplate("Adsense", "Adsense", "https://accounts.google.com/ServiceLogin?service=adsense&rm=hide&nui=15&alwf=true&ltmpl=adsense&passive=true&continue=https://www.google.com/adsense/gaiaauth2?hl%3Dfr%26sf%3Ddefault&followup=https://www.google.com/", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.AdsenseLarge, "Email", "Passwd", "signIn");
            AddTemplate("Dell", "Dell", "http://ecomm.dell.com/myaccount/login.aspx", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.DellLarge, "email", "password", string.Empty);
            AddTemplate("Godaddy", "Godaddy", "https://idp.godaddy.com/login.aspx?isc=gtnncam04&ci=9106&spkey=GDSWNET-M1PWCORPWEB114&target=http%3A%2F%2Fwww.godaddy.com%2F", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.GoDaddyLarge, "Login_userEntryPanel2_UsernameTextBox", "Login_userEntryPanel2_PasswordTextBox", "Login_userEntryPanel2_LoginImageButton");
            AddTemplate("GoogleApp", "GoogleApp", "https://www.google.com/a", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.GoogleAppsLarge, "f-domain", "f-target", string.Empty);
            AddTemplate("LogMeIn", "LogMeIn", "https://secure.logmein.com/login.asp", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.LogMeInLarge, "email", "password", "[submit]");
            AddTemplate("Microsoft MSDN", "MSDN", "https://login.live.com/login.srf?wa=wsignin1.0&rpsnv=11&ct=1328044275&rver=6.0.5276.0&wp=MCLBI&wlcxt=msdn%24msdn%24msdn&wreply=http%3a%2f%2fmsdn.microsoft.com%2fen-ca%2fms348103&lc=4105&id=254354&mkt=en-CA", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.MSDNLarge, "i0116", "i0118", "idSIButton9");
            AddTemplate("Microsoft Office 365", "Office365", "http://mail.office365.com", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.Office365Large, "i0116", "i0118", "idSIButton9");
            AddTemplate("Regnow (Digital River)", "Regnow", "https://admin.regnow.com/app/cp/login/affiliate", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.RegnowLarge, "account", "password", "login");
            AddTemplate("Salesforce", "Salesforce", "https://login.salesforce.com/", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.SalesforceLarge, "username", "password", "Login");
            AddTemplate("ShareIT (Digital River)", "ShareIT", "https://cp.shareit.com/shareit/cp/login/", DataEntryTemplateGroup.Business, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.ShareitLarge, "e5_frm_publisher_id", "e5_frm_password", "SUBMIT_LOGINDATA");
        }

        /// <summary>
        /// Registers the Email group templates. Their group value is all that sets them apart from
        /// the other groups once the full list has been sorted by name.
        /// </summary>
        private static void AddEmailTemplates()
        {
            AddTemplate("American Online (AOL)", "AOL", "https://my.screenname.aol.com/", DataEntryTemplateGroup.Email, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.AolLarge, "lgnId1", "pwdId1", "submitID");
            AddTemplate("Google Mail (Gmail)", "Gmail", "http://www.gmail.com/", DataEntryTemplateGroup.Email, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.GMailLarge, "Email", "Passwd", "signIn");
            AddTemplate("Microsoft Live Mail / Hotmail", "LiveMail", "http://www.hotmail.com/", DataEntryTemplateGroup.Email, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.LiveMailLarge, "i0116", "i0118", "idSIButton9");
            AddTemplate("Yahoo Mail", "YahooMail", "https://login.yahoo.com/config/login?", DataEntryTemplateGroup.Email, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.YahooLarge, "username", "passwd", ".save");
        }

        /// <summary>
        /// Registers the Media group templates. Where a submit field is string.Empty rather than a
        /// name, that empty value is stored as is.
        /// </summary>
        private static void AddMediaTemplates()
        {
            AddTemplate("Flickr", "Flickr", "http://www.flickr.com/signin/", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.FlickrLarge, "username", "passwd", ".save");
            AddTemplate("DailyMotion", "DailyMotion", "http://www.dailymotion.com/login", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.DailyMotionLarge, "login_form_username", "login_form_password", "register_more_register_submit");
            AddTemplate("Dropbox", "Dropbox", "https://www.dropbox.com/home", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.DropBoxLarge, "login_email", "login_password", "register_submit");
            AddTemplate("Evernote", "Evernote", "https://www.evernote.com/Login.action?targetUrl=%2FHome.action", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.EvernoteLarge, "username", "password", "login");
            AddTemplate("iTunes", "iTunes", "https://itunesconnect.apple.com/", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.ItuneLarge, "accountname", "accountpassword", "1.Continue");
            AddTemplate("Last.fm", "Last.fm", "https://www.last.fm/login", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.LastFmLarge, "username", "password", "login");
            AddTemplate("Netflix", "Netflix", "https://signup.netflix.com/Login", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.NetflixLarge, "email", "password", "login-form-contBtn");
            AddTemplate("Pandora", "Pandora", "http://www.pandora.com/login.vm?target=", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.PandoraLarge, "login_username", "login_password", string.Empty);
            AddTemplate("Picassa (Google)", "Picassa", "http://picasaweb.google.com/", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.PicasaLarge, "Email", "Passwd", "signIn");
            AddTemplate("Vimeo", "Vimeo", "http://vimeo.com/log_in", DataEntryTemplateGroup.Media, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.VimeoLarge, "field1", "field2", string.Empty);
        }

        /// <summary>
        /// Registers the Social group templates, the largest group here. All of them go through
        /// AddTemplate, so they get the same treatment as every other group.
        /// </summary>
        private static void AddSocialTemplates()
        {
            AddTemplate("Apple iCloud", "iCloud", "https://www.icloud.com/", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.ICloudLarge, "sc1877", "sc1885", string.Empty);
            AddTemplate("Blogger", "Blogger", "https://accounts.google.com/ServiceLogin?service=blogger&passive=1209600&continue=http://www.blogger.com/home&followup=http://www.blogger.com/home&ltmpl=start#s01", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.BloggerLarge, "Email", "Passwd", "signIn");
            AddTemplate("Craigslist", "Craigslist", "https://accounts.craigslist.org/", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.CraigslistLarge, "inputEmailHandle", "p1", string.Empty);
            AddTemplate("Digg", "Digg", "http://digg.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.DiggLarge, "ident-saved", "password-saved", "submit");
            AddTemplate("Delicious", "Delicious", "https://delicious.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.DeliciousLarge, "firstInput", "password", string.Empty);
            AddTemplate("Facebook", "Facebook", "http://www.facebook.com/", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.FacebookLarge, "email", "pass", "udixt7_4");
            AddTemplate("Imdb", "Imdb", "https://secure.imdb.com/register-imdb/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.ImdbLarge, "login", "password", string.Empty);
            AddTemplate("LinkedIn", "LinkedIn", "http://www.linkedin.com/", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.LinkedInLarge, "session_key-login", "session_password-login", "search");
            AddTemplate("Microsoft Live", "Live", "https://login.live.com", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.LiveLarge, "i0116", "i0118", "idSIButton9");
            AddTemplate("MySpace", "MySpace", "https://www.myspace.com/auth/form", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.MySpaceLarge, "emailStandalone", "passwordStandalone", "loginBtn");
            AddTemplate("Orkut", "Orkut", "https://accounts.google.com/ServiceLogin?service=orkut&hl=en-GB&rm=false&continue=http://www.orkut.com/RedirLogin?msg%3D0%26page%3Dhttp://www.orkut.com/Home&cd=US&passive=true&skipvpage=true&sendvemail=false", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.OrkutLarge, "Email", "Passwd", "signIn");
            AddTemplate("Reddit", "Reddit", "http://fr.reddit.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.RedditLarge, "user_login", "passwd_login", string.Empty);
            AddTemplate("Skype", "Skype", "https://login.skype.com/", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.SkypeLarge, "skypeName", "skypePassword", "get-password-button");
            AddTemplate("Steam", "Steam", "https://store.steampowered.com/login/?snr=1_4_4__11", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.SteamLarge, "input_username", "input_password", string.Empty);
            AddTemplate("StumbleUpon", "StumbleUpon", "https://www.stumbleupon.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.StumbleUponLarge, "user", "pass", "login");
            AddTemplate("Tumblr", "Tumblr", "https://www.tumblr.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.TumblrLarge, "login_email", "login_password", string.Empty);
            AddTemplate("Twitter", "Twitter", "https://twitter.com/login", DataEntryTemplateGroup.Social, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.TwitterLarge, "session[username_or_email]", "session[password]", "[submit]");
        }

        /// <summary>
        /// Registers the Store group templates. One of them passes null for all three HTML field
        /// identifiers.
        /// </summary>
        private static void AddStoreTemplates()
        {
            AddTemplate("Amazon", "Amazon", "https://www.amazon.com/ap/signin?_encoding=UTF8&openid.assoc_handle=usflex&openid.return_to=https%3A%2F%2Fwww.amazon.com%2Fgp%2Fyourstore%2Fhome%3Fie%3DUTF8%26ref_%3Dgno_signin&openid.mode=checkid_setup&openid.ns=http%3A%2F%2Fspecs.openid.net%2Fauth%2F2.0&openid.claimed_id=http%3A%2F%2Fspecs.openid.net%2Fauth%2F2.0%2Fidentifier_select&openid.pape.max_auth_age=0&openid.ns.pape=http%3A%2F%2Fspecs.openid.net%2Fextensions%2Fpape%2F1.0&openid.identity=http%3A%2F%2Fspecs.openid.net%2Fauth%2F2.0%2Fidentifier_select", DataEntryTemplateGroup.Store, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.AmazonLarge, "ap_email", "ap_password", "signInSubmit");
            // Here the display name and the mapping key are the same string with a space in it.
            // AddTemplate does not check either value, so it is stored as given.
            AddTemplate("Apple Store", "Apple Store", "https://store.apple.com", DataEntryTemplateGroup.Store, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.AppleLarge, null, null, null);
            AddTemplate("Ebay", "Ebay", "https://signin.ebay.com/ws/eBayISAPI.dll?SignIn&ru=http%3A%2F%2Fwww.ebay.com%2F", DataEntryTemplateGroup.Store, Daldevel.RemoteDesktopManager.Properties.ResourceDataEntryTemplates.EbayLarge, "userid", "pass", "but_register_signin");
        }

        /// <summary>
        /// Fills the template list by calling each group method once. The static constructor calls
        /// this once only, so calling it again would add duplicate templates.
        /// </summary>
        private static void AddTemplates()
        {
            AddBankingTemplates();
            AddBusinessTemplates();
            AddEmailTemplates();
            AddMediaTemplates();
            AddSocialTemplates();
            AddStoreTemplates();
        }

        /// <summary>
        /// htmlSubmitID defaults to null, so a caller that leaves it out gets the same result as
        /// passing null explicitly.
        /// </summary>
        private static void AddTemplate(string name, string mapping, string url, DataEntryTemplateGroup groupType, System.Drawing.Image image, string htmlUserNameID, string htmlPasswordID, string htmlSubmitID = null)
        {
            // The five constructor arguments set identity, URL, group and image. The HTML field
            // identifiers are set as properties afterwards and are not checked.
            DataEntryTemplate dataEntryTemplate = new DataEntryTemplate(name, mapping, url, groupType, image);
            dataEntryTemplate.HtmlUserNameOrID = htmlUserNameID;
            dataEntryTemplate.HtmlPasswordNameOrID = htmlPasswordID;
            dataEntryTemplate.HtmlSubmitNameOrID = htmlSubmitID;
            // Appends with no duplicate check on name or mapping; the list is sorted by the static
            // constructor after every group method has run.
            templates.Add(dataEntryTemplate);
        }

        /// <summary>
        /// Adds one instance of each of the twelve built-in descriptor types. Find scans in this
        /// order and stops at the first match, so the order matters wherever two descriptors share
        /// a type and subtype.
        /// </summary>
        private static void Load()
        {
            descriptors.Add(new DataEntryAlarmConnectionTypeDescriptor());
            descriptors.Add(new DataEntryCreditCardConnectionTypeDescriptor());
            descriptors.Add(new DataEntryCredentialConnectionTypeDescriptor());
            descriptors.Add(new DataEntryOtherConnectionTypeDescriptor());
            descriptors.Add(new DataEntryBankConnectionTypeDescriptor());
            descriptors.Add(new DataEntryEmailAccountConnectionTypeDescriptor());
            descriptors.Add(new DataEntryPassportConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySafeDepositConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySecureNoteConnectionTypeDescriptor());
            descriptors.Add(new DataEntryWebConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySoftwareConnectionTypeDescriptor());
            descriptors.Add(new DataEntryWalletConnectionTypeDescriptor());
        }

        /// <summary>
        /// Turns a login template into a new web data-entry connection set to open its URL
        /// embedded. A null template gives null instead of throwing.
        /// </summary>
        public static Connection CreateConnection(DataEntryTemplate dataEntryTemplate)
        {
            if (dataEntryTemplate == null)
                return null;

            // The second argument is true here but false in the overload below, which is the only
            // difference between the two creation calls.
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
            // Marks the connection with the Web type and an empty subtype. Find normalizes a null
            // subtype to empty as well, so this type info matches a Web descriptor whose SubType
            // is empty.
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web, string.Empty));
            connection.Name = dataEntryTemplate.Name;
            // Both the display mode and the default action are set to embedded. Through
            // GetDefaultAction the OpenUrlEmbedded case gives OpenConnectionMode.Embedded whatever
            // the global option says.
            connection.DataEntry.ViewUrlDisplayMode = ConnectionDisplayMode.Embedded;
            connection.DataEntry.DefaultAction = DataEntryAction.OpenUrlEmbedded;
            // Takes only the first URL of the template, so the template must hold at least one
            // URL, or this indexer throws.
            connection.DataEntry.Url = dataEntryTemplate.Urls[0];
            // Turns the template image into PNG bytes so it can be stored on the connection.
            connection.Image = ImageUtils.ToBytes(dataEntryTemplate.Image, ImageFormat.Png);
            return connection;
        }

        /// <summary>
        /// Builds a bare data-entry connection tagged with the given type and an empty subtype. It
        /// sets no name, URL, image or default action, and it has no null check since its argument
        /// is an enum.
        /// </summary>
        public static Connection CreateConnection(DataEntryConnectionType connectionType)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(connectionType, string.Empty));
            return connection;
        }

        /// <summary>
        /// Looks up a descriptor by type and subtype; the subtype match ignores case. Returns the
        /// first match in registry order, or null if there is none.
        /// </summary>
        public static DataEntryConnectionTypeDescriptor Find(DataEntryConnectionType connectionType, string connectionSubType)
        {
            // A null subtype is treated the same as an empty one, so Find(Web, null) and Find(Web,
            // "") return the same descriptor.
            if (connectionSubType == null)
                connectionSubType = string.Empty;

            foreach (DataEntryConnectionTypeDescriptor descriptor in descriptors)
            {
                // Both sides are upper-cased before comparing, so "abc" and "ABC" match. ToUpper
                // uses the current culture, so the match follows that culture's casing rules.
                if (descriptor.ConnectionType == connectionType && descriptor.SubType.ToUpper() == connectionSubType.ToUpper())
                    return descriptor;
            }

            // No match, including when the type is right but no subtype fits, gives null, so
            // callers must check the result.
            return null;
        }

        /// <summary>
        /// Resolves a requested display mode to Embedded or External. Explicit values pass through
        /// unchanged, and any other value falls back to the global DefaultDataEntryDisplayMode
        /// option.
        /// </summary>
        public static ConnectionDisplayMode GetDataEntryDisplayMode(ConnectionDisplayMode displayMode)
        {
            if (displayMode == ConnectionDisplayMode.Embedded)
                return ConnectionDisplayMode.Embedded;
            else if (displayMode == ConnectionDisplayMode.External)
                return ConnectionDisplayMode.External;
            else if (OptionManager.Options.DefaultDataEntryDisplayMode == ConnectionDisplayMode.Embedded)
                return ConnectionDisplayMode.Embedded;

            // Reached when the request is neither Embedded nor External and the global option is
            // not Embedded. So any option value other than Embedded, whatever it is, resolves to
            // External.
            return ConnectionDisplayMode.External;
        }

        /// <summary>
        /// Maps the connection's DataEntryAction to the OpenConnectionMode used to open it. A null
        /// connection gives View.
        /// </summary>
        public static OpenConnectionMode GetDefaultAction(Connection connection)
        {
            if (connection == null)
                return OpenConnectionMode.View;

            switch (connection.DataEntry.DefaultAction)
            {
                // The default label shares this block with DataEntryAction.Default, so any action
                // value not listed below also gives View instead of throwing.
                default:
                case DataEntryAction.Default:
                    {
                        return OpenConnectionMode.View;
                    }

                // The only case that depends on other settings: it resolves the connection's
                // ViewUrlDisplayMode through GetDataEntryDisplayMode. For example, a mode that is
                // neither Embedded nor External, with the global option set to Embedded, gives
                // OpenConnectionMode.Embedded.
                case DataEntryAction.OpenUrlDefault:
                    {
                        if (GetDataEntryDisplayMode(connection.DataEntry.ViewUrlDisplayMode) == ConnectionDisplayMode.Embedded)
                            return OpenConnectionMode.Embedded;
                        else
                            return OpenConnectionMode.External;
                    }

                case DataEntryAction.OpenUrlEmbedded:
                    {
                        return OpenConnectionMode.Embedded;
                    }

                case DataEntryAction.OpenUrlExternal:
                    {
                        return OpenConnectionMode.External;
                    }

                case DataEntryAction.CopyPassword:
                    {
                        return OpenConnectionMode.CopyPassword;
                    }

                case DataEntryAction.ViewDashboard:
                    {
                        return OpenConnectionMode.ViewDashboard;
                    }

                case DataEntryAction.Edit:
                    {
                        return OpenConnectionMode.Edit;
                    }
            }
        }

        /// <summary>
        /// Gathers the clipboard actions from every registered descriptor, add-ons included, whose
        /// IsEnabled returns true for this connection. The connection is passed to IsEnabled as is,
        /// even when null.
        /// </summary>
        public static ConnectionCustomAction[] GetEnabledClipboardCustomAction(Connection connection)
        {
            List<ConnectionCustomAction> actions = new List<ConnectionCustomAction>();

            // The result is ordered first by descriptor order in the registry, then by each
            // descriptor's action order. When no action is enabled, an empty array comes back, not
            // null.
            foreach (var value in descriptors)
            {
                foreach (var action in value.ClipboardCustomActions)
                {
                    if (action.IsEnabled(connection))
                    {
                        actions.Add(action);
                    }
                }
            }

            return actions.ToArray();
        }
        #endregion

        /// <summary>
        /// Null or non-data-entry connections give an empty string, not null. The same guard is
        /// used by the domain, password and user name helpers below.
        /// </summary>
        public static string GetHost(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return string.Empty;

            return connection.DataEntry.Host;
        }

        /// <summary>
        /// Returns the Domain field if it has a value, and otherwise falls back to WebDomain.
        /// </summary>
        public static string GetHostDomain(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return string.Empty;

            string domain = connection.DataEntry.Domain;

            // An empty Domain counts as missing, so a connection with Domain "" and WebDomain
            // "corp" returns "corp".
            if (!string.IsNullOrEmpty(domain))
                return domain;

            return connection.DataEntry.WebDomain;
        }

        /// <summary>
        /// Picks the first non-empty password in a fixed priority: Password, WebPassword, then the
        /// POP3, IMAP and SMTP passwords.
        /// </summary>
        public static string GetHostPassword(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return string.Empty;

            // Each test treats null and empty the same way. For example, with Password and
            // WebPassword empty and both POP3 and IMAP set, the POP3 value is returned and IMAP is
            // never read.
            if (!string.IsNullOrEmpty(connection.DataEntry.Password))
                return connection.DataEntry.Password;

            if (!string.IsNullOrEmpty(connection.DataEntry.WebPassword))
                return connection.DataEntry.WebPassword;

            if (!string.IsNullOrEmpty(connection.DataEntry.EmailPOP3Password))
                return connection.DataEntry.EmailPOP3Password;

            if (!string.IsNullOrEmpty(connection.DataEntry.EmailIMAPPassword))
                return connection.DataEntry.EmailIMAPPassword;

            if (!string.IsNullOrEmpty(connection.DataEntry.EmailSMTPPassword))
                return connection.DataEntry.EmailSMTPPassword;

            return string.Empty;
        }

        /// <summary>
        /// Returns 0 for every input, null included, and does not look at the connection.
        /// </summary>
        public static int GetHostPort(Connection connection)
        {
            return 0;
        }

        /// <summary>
        /// Picks the first non-empty of UserName, WebUserName and Email. For example, an entry with
        /// only Email set returns the email address; if all three are empty, an empty string comes
        /// back.
        /// </summary>
        public static string GetHostUserName(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.DataEntry)
                return string.Empty;

            if (!string.IsNullOrEmpty(connection.DataEntry.UserName))
                return connection.DataEntry.UserName;

            if (!string.IsNullOrEmpty(connection.DataEntry.WebUserName))
                return connection.DataEntry.WebUserName;

            if (!string.IsNullOrEmpty(connection.DataEntry.Email))
                return connection.DataEntry.Email;

            return string.Empty;
        }

        /// <summary>
        /// Since GetHostPort adds no port, this returns exactly what GetHost returns, with no colon
        /// or port suffix.
        /// </summary>
        public static string GetHostWithPort(Connection connection)
        {
            return GetHost(connection);
        }

        /// <summary>
        /// Builds a type identifier string from the enum name and subtype. For example, Web with
        /// "Custom" gives "WebCustom", and Web with null or "" gives "Web".
        /// </summary>
        public static string GetTypeID(DataEntryConnectionType connectionType, string connectionSubType)
        {
            // For Unknown the subtype is ignored and the enum name gets a "Data" prefix, which
            // gives "DataUnknown".
            if (connectionType == DataEntryConnectionType.Unknown)
                return "Data" + connectionType;

            if (string.IsNullOrEmpty(connectionSubType))
                return connectionType.ToString();

            // Concatenation uses the enum's name, not its numeric value. There is no separator, so
            // the subtype text follows the type name directly.
            return connectionType + connectionSubType;
        }

        /// <summary>
        /// Checks for the requested data-entry type and returns false, not throwing, for null or
        /// non-data-entry connections.
        /// </summary>
        public static bool HasType(Connection connection, DataEntryConnectionType dataEntryConnectionType)
        {
            if (connection == null)
                return false;

            if (connection.ConnectionType != ConnectionType.DataEntry)
                return false;

            return connection.DataEntry.HasType(dataEntryConnectionType);
        }

        /// <summary>
        /// Wraps an add-on in a descriptor and appends it to the shared registry. An add-on that is
        /// null or has an empty AddOnID is ignored without any error.
        /// </summary>
        public static void RegisterAddOn(IDataEntryAddOn dataEntryAddOn, bool isAddOn)
        {
            if (dataEntryAddOn == null || dataEntryAddOn.AddOnID == Guid.Empty)
                return;

            DataEntryAddOnConnectionTypeDescriptor descriptor = new DataEntryAddOnConnectionTypeDescriptor(dataEntryAddOn);
            descriptor.IsAddOn = isAddOn;
            // There is no duplicate check, so registering the same add-on twice adds two
            // descriptors. Find then returns the first, and GetEnabledClipboardCustomAction may
            // return its actions twice.
            descriptors.Add(descriptor);
        }

        /// <summary>
        /// The Touch methods log an audit entry for the connection and do nothing when it is null.
        /// Each passes a fixed description, and most also pass the caller's prompt.
        /// </summary>
        public static void TouchCopyConnectionString(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Connection string", prompt);
        }

        public static void TouchCopyCustomData(Connection connection, string customDataLabel)
        {
            if (connection == null)
                return;

            // Puts the label into the message text and passes no prompt. For example, the label
            // "PIN" logs "Copied PIN to clipboard".
            LogManager.LogConnectionViewed(connection, string.Format("Copied {0} to clipboard", customDataLabel));
        }

        public static void TouchCopyDomain(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Copied domain to clipboard", prompt);
        }

        public static void TouchCopyPassword(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Copied password to clipboard", prompt);
        }

        public static void TouchCopySerial(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Copied serial to clipboard", prompt);
        }

        public static void TouchCopyUserName(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Copied user name to clipboard", prompt);
        }

        /// <summary>
        /// Only the connection is null-checked. The entry is logged against the credential, not the
        /// connection, and names the connection and the destination.
        /// </summary>
        public static void TouchCredentialUsed(Connection credential, Connection connection, CredentialRepositoryDestination destination)
        {
            if (connection == null)
                return;

            // With a connection named "Server1", the message looks like "Used by 'Server1' [X]",
            // where X is the destination enum's name.
            LogManager.LogConnectionInformation(credential, string.Format("Used by '{0}' [{1}]", connection.Name, destination.ToString()));
        }

        public static void TouchExecuteTypingMacro(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Executed typing macro", prompt);
        }

        public static void TouchLoginCredentials(Connection connection, string prompt)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Used user name / password for login", prompt);
        }

        /// <summary>
        /// The three PowerShell Touch methods, like TouchViewPassword, log a fixed message and pass
        /// no prompt.
        /// </summary>
        public static void TouchRDMGetDomain(Connection connection)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Domain was read in PowerShell");
        }

        public static void TouchRDMGetPassword(Connection connection)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Password was read in PowerShell");
        }

        public static void TouchRDMGetUserName(Connection connection)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "User name was read in PowerShell");
        }

        public static void TouchViewPassword(Connection connection)
        {
            if (connection == null)
                return;

            LogManager.LogConnectionViewed(connection, "Password was viewed");
        }
    }
}
