/*
 * Reads resources, accounts and passwords from a PMPro REST JSON service, and manages the PMPro
 * auth tokens stored in user settings. Each fetch builds a GET request from a URL template, runs
 * it with RestSharp, parses the body with Json.NET, and then checks in a fixed order: transport
 * error, missing Operation, a Status other than "Success", missing Details. Any of these leads to
 * an empty or null result. Exceptions are caught and logged rather than rethrown. Tokens are saved
 * per user name and per workstation. ResolveLocalToken swaps a token saved on another machine for
 * this machine's token of the same user, or asks for a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.PasswordManagers;
using RestSharp;
using Daldevel.RemoteDesktopManager.Business;
using Newtonsoft.Json;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class PMProManager
    {
        /// <summary>
        /// Returns null for a null connection, but an empty array for every other failure. Host and
        /// port from the connection are combined before the request is made.
        /// </summary>
        public static KeyValuePair<string, string>[] GetAccounts(CredentialsConnection connection)
        {
            if((connection == null))
            {
                return null;
            }
            return GetAccounts(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort), connection.PMProResourceID, connection.PMProAuthToken);
        }

        /// <summary>
        /// Each pair is (AccountID, AccountName) for the given resource. Any failure returns the
        /// pairs collected so far, which is an empty array in every early exit.
        /// </summary>
        public static KeyValuePair<string, string>[] GetAccounts(string host, string resourceID, string authToken)
        {
            List<KeyValuePair<string, string>> lstAccounts = new List<KeyValuePair<string, string>>();
            try
            {
                RestClient client = new RestClient(host);
                RestRequest r = GetResourceAccountListRequest(resourceID, authToken);
                IRestResponse rep = client.Execute(r);

                // Transport-level failures such as an unreachable host are logged and give an
                // empty result without showing a message.
                if (rep.ErrorException != null)
                {
                    LogManager.LogSilentError(rep.ErrorException, true);
                    return lstAccounts.ToArray();
                
                }

                PMProResourceAccountListResponse o = JsonConvert.DeserializeObject<PMProResourceAccountListResponse>(rep.Content);

                if (o.Operation == null)
                {
                    return lstAccounts.ToArray();
                }

                // Status is compared case-sensitively with "Success". For a service-reported
                // failure, the message is both logged and shown to the user, unlike transport
                // errors.
                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false);
                    return lstAccounts.ToArray();
                }

                if (o.Operation.Details == null)
                {
                    return lstAccounts.ToArray();
                }

                foreach (PMProAccount account in o.Operation.Details.Accounts)
                {

                    lstAccounts.Add(new KeyValuePair<string, string>(account.AccountID, account.AccountName));

                }

            }
            catch (Exception ex)
            {
                // A body that does not deserialize, or a null Result or Accounts, throws here, and
                // the exception is logged instead of propagating.
                LogManager.LogSilentError(ex, true);
            }

            return lstAccounts.ToArray();
        }

        /// <summary>
        /// Each pair is (ResourceID, label). The label is the resource name, plus the description
        /// in parentheses when there is one.
        /// </summary>
        public static KeyValuePair<string, string>[] GetResources(string host, string authToken)
        {

            List<KeyValuePair<string, string>> lstResources = new List<KeyValuePair<string, string>>();

            try
            {

                RestClient client = new RestClient(host);
                RestRequest r = GetResourcesRequest(authToken);
                IRestResponse rep = client.Execute(r);

                if (rep.ErrorException != null)
                {
                    LogManager.LogSilentError(rep.ErrorException, true);
                    return lstResources.ToArray();
                }
                PMProResourcesResponse o = JsonConvert.DeserializeObject<PMProResourcesResponse>(rep.Content);

                if (o.Operation == null)
                {
                    return lstResources.ToArray();
                }

                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false);
                    return lstResources.ToArray();
                }

                if (o.Operation.Details == null)
                {
                    return lstResources.ToArray();
                }



                foreach ( PMProResourcesDetail r1 in o.Operation.Details) {
                   // For example, name "Web01" with description "IIS" gives "Web01 (IIS)". An
                   // empty description gives just "Web01".
                   string description = (string.IsNullOrEmpty(r1.ResourceDescription) ? r1.ResourceName : r1.ResourceName +" (" + ( r1.ResourceDescription + ")"));
                   lstResources.Add(new KeyValuePair<string, string>(r1.ResourceID, description));

                }
    


            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }


            return lstResources.ToArray();
        
        }



        /// <summary>
        /// Fetches the whole resource list and returns the label of the entry whose ResourceID
        /// exactly matches the connection's, using the same label format as GetResources. Returns
        /// an empty string when there is no match or on any error, including a null connection,
        /// which throws inside the try.
        /// </summary>
        public static string GetResourceName(CredentialsConnection connection)
        {
            try
            {

                RestClient client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                RestRequest r = GetResourcesRequest(connection.PMProAuthToken);
                IRestResponse rep = client.Execute(r);

                if (rep.ErrorException != null)
                {
                    LogManager.LogSilentError(rep.ErrorException, true);
                    return string.Empty;
                }
                PMProResourcesResponse o = JsonConvert.DeserializeObject<PMProResourcesResponse>(rep.Content);



                if (o.Operation == null)
                {
                    return string.Empty;
                }

                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false);
                    return string.Empty;
                }

                if (o.Operation.Details == null)
                {
                    return string.Empty;
                }



                foreach (PMProResourcesDetail account in o.Operation.Details)
                {

                    if (connection.PMProResourceID == account.ResourceID)
                    {
                        return (string.IsNullOrEmpty(account.ResourceDescription) ? account.ResourceName : account.ResourceName + " (" + account.ResourceDescription + ")");
                    }

                }


            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }


            return string.Empty;
        }

        /// <summary>
        /// Fetches the account list of the connection's resource and returns the name of the
        /// account whose ID exactly matches PMProAccountID. Returns an empty string when there is
        /// no match or on any failure.
        /// </summary>
        public static string GetAccountName(CredentialsConnection connection)
        {
            try
            {

                RestClient client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                RestRequest r = GetResourceAccountListRequest(connection.PMProResourceID, connection.PMProAuthToken);
                IRestResponse rep = client.Execute(r);

                if (rep.ErrorException != null)
                {

                    LogManager.LogSilentError(rep.ErrorException, true);
                    return string.Empty;
                }
                PMProResourceAccountListResponse o = JsonConvert.DeserializeObject<PMProResourceAccountListResponse>(rep.Content);



                if (o.Operation == null)
                {
                    return string.Empty;
                }

                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false);
                    return string.Empty;
                }

                if (o.Operation.Details == null)
                {
                    return string.Empty;
                }



                foreach (PMProAccount account in o.Operation.Details.Accounts)
                {

                    if (connection.PMProAccountID == account.AccountID)
                    {
                        return account.AccountName;
                    }

                }


            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }

            return string.Empty;
        }

        /// <summary>
        /// Shows the token editor pre-filled with the user name saved for the old token and the
        /// current machine name, with the token field empty. On OK, the new token is added to the
        /// user settings and saved before it is returned. Cancel returns null and changes nothing.
        /// The form is disposed in both cases.
        /// </summary>
        public static string AskForNewAuthToken(string authToken) 
        {

            using (FrmPMProAccountEditor frm = new FrmPMProAccountEditor(null, false, true))
            {
                PMProToken token = new PMProToken();
                token.UserName = PMProManager.GetSavedUsernameForToken(authToken);
                token.Workstation = Environment.MachineName;
                token.Token = string.Empty;

                frm.LoadPMProTokent(token);


                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DataSourceManager.UserSettings.PMProTokenList.Add(frm.PmProToken);
                    DataSourceManager.SaveUserSettings();

                    return frm.PmProToken.Token;
                }
                else {

                    return null;
                }
            }


        }


        /// <summary>
        /// Resolves in order: a token already saved for this workstation is kept; otherwise its
        /// user name is looked up among all saved tokens; that user's token for this workstation is
        /// returned; failing that, the user is asked for a new token. All comparisons ignore case.
        /// For example, a token saved on machine A for "bob" resolves on machine B to B's saved
        /// token for "BOB".
        /// </summary>
        public static string ResolveLocalToken(string storedToken)
        {
            if (string.IsNullOrEmpty(storedToken))
            {
                return null;
            }

            foreach (PMProToken token in PMProTokensForCurrentWorkstation)
            {
                if (token.Token.ToUpper() == storedToken.ToUpper())
                {
                    return storedToken;
                }
            }




            string userName = "";
            foreach (PMProToken token in DataSourceManager.UserSettings.PMProTokenArray)
            {
                if (token.Token.ToUpper() == storedToken.ToUpper())
                {
                    userName = token.UserName;
                    break;
                }
            }

            // A token that is not in the settings at all cannot be tied to a user, so the method
            // reports an error and returns null instead of prompting.
            if (string.IsNullOrEmpty(userName))
            {
                UIManager.ShowErrorMessage("This user no longuer exists in My Account settings", false);
                return null;
            }

            foreach (PMProToken token in PMProTokensForCurrentWorkstation)
            {
                if (token.UserName.ToUpper() == userName.ToUpper())
                {
                    return token.Token;
                }
            }

          return AskForNewAuthToken(storedToken);

        }

        /// <summary>
        /// Unlike the methods that take a connection, this one takes host and port separately. It
        /// returns null on every failure, and also when the service sends no Details.
        /// </summary>
        public static PMProResourceAccountDetail GetAccountDetails(string host, int port, string resourceID, string accountID, string authToken)
        {
            try
            {

                RestClient client = new RestClient(BusinessHelper.AddPortToHost(host, port));
                RestRequest r = GetResourceAccountDetailsRequest(resourceID, accountID, authToken);
                IRestResponse rep = client.Execute(r);

                if (rep.ErrorException != null)
                {
                    LogManager.LogSilentError(rep.ErrorException, true);
                    return null;
                }


                PMProResourceAccountDetailsResponse o = JsonConvert.DeserializeObject<PMProResourceAccountDetailsResponse>(rep.Content);

                if (o.Operation == null)
                {
                    return null;
                }

                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false);
                    return null;
                }

                return o.Operation.Details;
            }

            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }

            return null;
        }

        /// <summary>
        /// The braced placeholders in each template, including the auth token in the query part,
        /// are filled from the UrlSegment parameters with matching names when the request is
        /// executed.
        /// </summary>
        public static RestRequest GetResourceAccountDetailsRequest(string resourceID, string accountID, string authToken)
        {

            RestRequest request = new RestRequest(Method.GET);
            request.Resource = "/restapi/json/v1/resources/{resourceID}/accounts/{accountID}?AUTHTOKEN={authToken}";
            request.AddParameter("resourceID", resourceID, ParameterType.UrlSegment);
            request.AddParameter("accountID", accountID, ParameterType.UrlSegment);
            request.AddParameter("authToken", authToken, ParameterType.UrlSegment);
            return request;

        }


        public static RestRequest GetResourceAccountListRequest(string resourceID,string authToken)
        {

            RestRequest request = new RestRequest(Method.GET);
            request.Resource = "/restapi/json/v1/resources/{resourceID}/accounts?AUTHTOKEN={authToken}";
            request.AddParameter("resourceID", resourceID, ParameterType.UrlSegment);
            request.AddParameter("authToken", authToken, ParameterType.UrlSegment);
            return request;

        }


        public static RestRequest GetResourcesRequest( string authToken)
        {

            RestRequest request = new RestRequest(Method.GET);
            request.Resource = "/restapi/json/v1/resources?AUTHTOKEN={authToken}";
            request.AddParameter("authToken", authToken, ParameterType.UrlSegment);
            return request;

        }

        public static RestRequest GetPasswordRequest(string resourceID, string accountID, string authToken)
        {

            RestRequest request = new RestRequest(Method.GET);
            request.Resource = "/restapi/json/v1/resources/{resourceID}/accounts/{accountID}/password?AUTHTOKEN={authToken}";
            request.AddParameter("resourceID", resourceID, ParameterType.UrlSegment);
            request.AddParameter("accountID", accountID,ParameterType.UrlSegment);
            request.AddParameter("authToken", authToken, ParameterType.UrlSegment);
            request.AddParameter("reason", ApplicationManager.ApplicationName, ParameterType.UrlSegment);
            return request;

        }

        /// <summary>
        /// Computed again on each read: the saved tokens whose Workstation equals this machine's
        /// name, ignoring case. Changes to the returned array are not written back to the settings.
        /// </summary>
        public static PMProToken[] PMProTokensForCurrentWorkstation {

            get {
                List<PMProToken> result = new List<PMProToken>();


                foreach (PMProToken t in DataSourceManager.UserSettings.PMProTokenArray)
                {
                    if (t.Workstation.ToUpper() == Environment.MachineName.ToUpper())
                    {
                        result.Add(t);
                    
                    }


                }

                return result.ToArray();
            }
        
        }

        /// <summary>
        /// Returns the account password from the details, or null on any failure. A success
        /// response without Details throws, and the exception is caught and logged, giving null.
        /// </summary>
        public static string GetPassword(CredentialsConnection connection)
        {
            try
            {

                RestClient client = new RestClient(BusinessHelper.AddPortToHost(connection.PMProWebUrl, connection.PMProPort));
                RestRequest r = GetPasswordRequest(connection.PMProResourceID, connection.PMProAccountID, connection.PMProAuthToken);
                IRestResponse rep = client.Execute(r);
                if (rep.ErrorException != null)
                {
                    LogManager.LogSilentError(rep.ErrorException, true);
                    return null;
                }

                PMProPasswordResponse o = JsonConvert.DeserializeObject<PMProPasswordResponse>(rep.Content);



                if (o.Operation == null)
                {
                    return null;
                }

                if (o.Operation.Result.Status != "Success")
                {
                    LogManager.LogSilentError(o.Operation.Result.Message);
                    UIManager.ShowErrorMessage(o.Operation.Result.Message, false) ;
                    return null;
                }

                return o.Operation.Details.Password;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
            
            return null;
        }


        /// <summary>
        /// Ignores case and checks the tokens saved on every workstation, not just this one.
        /// </summary>
        public static bool IsAuthTokenAlreadyInSettings(string token)
        {
            foreach (PMProToken t in DataSourceManager.UserSettings.PMProTokenArray)
            {
                if (t.Token.ToUpper() == token.ToUpper())
                {
                    return true;
                
                }

            }

            return false;
        
        }


        /// <summary>
        /// Returns the user name of the first saved token that matches, ignoring case, or an empty
        /// string. AskForNewAuthToken uses it to pre-fill the editor.
        /// </summary>
        public static string GetSavedUsernameForToken(string token)
        {

            foreach (PMProToken t in DataSourceManager.UserSettings.PMProTokenArray)
            {
                if (t.Token.ToUpper() == token.ToUpper())
                {
                    return t.UserName;

                }

            }

            return string.Empty;


        }

        /// <summary>
        /// Builds a list with one entry per user name. The exactly matching saved token comes
        /// first, then this workstation's tokens, then those from other machines. For example, with
        /// saved token alice@A, local tokens alice@B and bob@B, and carol@A: the result is alice@A,
        /// bob@B, carol@A.
        /// </summary>
        public static PMProToken[] GetPMProTokenComboArray(string savedToken)
        {

            List<PMProToken> result = new List<PMProToken>();

            foreach (PMProToken t in DataSourceManager.UserSettings.PMProTokenArray)
            {
                // Unlike the other token lookups, this match is case-sensitive.
                if (t.Token == savedToken)
                {
                    result.Add(t);
                    break;
                }

            }

            AddRangePMProUsers(result, PMProTokensForCurrentWorkstation);
            AddRangePMProUsers(result, DataSourceManager.UserSettings.PMProTokenArray);

            return result.ToArray();       
        }

        /// <summary>
        /// Adds each token whose user name, compared case-sensitively, is not already in
        /// availableUsers, so earlier entries win. The check runs against the growing collection,
        /// so duplicates within the tokens themselves are also dropped.
        /// </summary>
        private static void AddRangePMProUsers(ICollection<PMProToken> availableUsers, IEnumerable<PMProToken> tokens)
        {
            foreach (PMProToken token in tokens)
            {
                var found = false;

                foreach (PMProToken availableToken in availableUsers)
                {
                    if (token.UserName == availableToken.UserName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    availableUsers.Add(token);
                }
            }
        }

     




    }
}
