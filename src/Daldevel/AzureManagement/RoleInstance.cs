namespace Daldevel.AzureManagement
{
    /// <summary>
    /// One running instance of a role.
    /// </summary>
    public class RoleInstance : AzureObjectBase
    {
        public string InstanceName { get; set; }

        public Role Role { get; set; }

        public string RoleName { get; set; }
    }
}
