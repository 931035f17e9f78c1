/*
 * Plain data holder for a session variable: its name, description, group and URI-sensitivity flag.
 * The constructor sets all four, and each stays writable afterwards.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class SessionVariable
    {
        public SessionVariable(string name, string description, VariableGroup group, bool isUriSensitive)
        {
            Name = name;
            Description = description;
            Group = group;
            IsUriSensitive = isUriSensitive;
        }

        public string Description { get; set; }
        public VariableGroup Group { get; set; }
        public bool IsUriSensitive { get; set; }
        public string Name { get; set; }
    }
}
