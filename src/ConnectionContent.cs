/*
 * Kinds of content an entry can hold, from connections and sessions through templates,
 * credentials, tools and documents to Phonebook and Sync.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionContent
    {
        Connection,
        Session,
        LocalTemplate,
        SharedTemplate,
        Credential,
        CredentialsAndCredentialDataEntries,
        ConnectionStrings,
        VPN,
        Group,
        SessionTool,
        ApplicationTool,
        Contact,
        DataEntry,
        Computer,
        MacroScript,
        Macro,
        Document,
        Phonebook,
        Sync
    }
}
